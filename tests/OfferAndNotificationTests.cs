/*
 * Checks the spellbook special offer and the test notifications started through DebugSettings. The
 * offer panel's visibility is updated per frame from Save.SpellbookOfferEndDate, and the
 * notifications go to the AndroidNotificationCenter, whose request count and scheduled list the
 * tests read.
 */
using System;
using System.Linq;
using Assets.Scripts;
using Unity.Notifications.Android;
using UnityEngine;
using Xunit;

public class OfferAndNotificationTests
{
    [Fact]
    public void SpellbookOffer_ShowsWithPriceNextFrame_HidesAfterEndDate()
    {
        Bank bank = Game.Start(editor: true);
        Assert.False(bank.SpellbookOffer.activeSelf);

        DebugSettings.DebugShowSpellbookSpecialOffer();
        // The panel only becomes active after a frame runs.
        HostLoop.RunFrame();
        Assert.True(bank.SpellbookOffer.activeSelf);
        Assert.Equal("Spellbook offer, today only: $1.99", Game.Text("Price spellbook2"));

        // An end date 1 ms in the past hides the offer on the next frame.
        Save.SpellbookOfferEndDate = Main.GetCurrentUnixTimeMilliseconds() - 1;
        HostLoop.RunFrame();
        Assert.False(bank.SpellbookOffer.activeSelf);
    }

    [Fact]
    public void TestLocalNotifications_SchedulesSixOnAndroidOnly()
    {
        Game.Start(editor: false);
        // Permission requests are counted from this point, and the scheduled list is cleared
        // first, because start-up or earlier tests can leave values in this shared static state.
        Int32 permissionRequests = AndroidNotificationCenter.PermissionRequests;
        AndroidNotificationCenter.ScheduledNotifications.Clear();

        Application.platform = RuntimePlatform.IPhonePlayer;
        DebugSettings.DebugTestLocalNotifications();
        // On iPhone, nothing is scheduled through the Android center.
        Assert.Empty(AndroidNotificationCenter.ScheduledNotifications);

        Application.platform = RuntimePlatform.Android;
        DebugSettings.DebugTestLocalNotifications();
        Assert.Equal(permissionRequests + 1, AndroidNotificationCenter.PermissionRequests);
        Assert.Equal(6, AndroidNotificationCenter.ScheduledNotifications.Count);
        Assert.All(AndroidNotificationCenter.ScheduledNotifications, notification => Assert.Equal("Palisade Watch", notification.Title));
        // The last notification is the offer reminder, due 30 to 35 seconds from now.
        Assert.InRange((AndroidNotificationCenter.ScheduledNotifications.Last().FireTime - DateTime.Now).TotalSeconds, 30, 35);
        Assert.Equal("The spellbook offer ends soon. Don't miss it!", AndroidNotificationCenter.ScheduledNotifications.Last().Text);
    }
}
