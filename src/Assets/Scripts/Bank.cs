using System;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// The bank screen with its special offer, shown only while it is offered and before its end date.
    /// </summary>
    public class Bank : MonoBehaviour
    {
        /// <summary>
        /// Set when the offer's state changed, so the next frame redraws it.
        /// </summary>
        public static Boolean RefreshIsNeeded = false;

        /// <summary>
        /// The offer's GameObject: a TextMesh with an IapTextRefresh for spellbook2.
        /// </summary>
        public GameObject SpellbookOffer = null;

        void Start()
        {
            RefreshIsNeeded = true;
        }

        void Update()
        {
            Boolean offerOn = Save.SpellbookOfferState == Save.IapSpecialOffersStates.Offered
                && Main.GetCurrentUnixTimeMilliseconds() < Save.SpellbookOfferEndDate;

            if (RefreshIsNeeded || (SpellbookOffer.activeSelf && !offerOn))
            {
                SpellbookOffer.SetActive(offerOn);
                RefreshIsNeeded = false;
            }
        }
    }
}
