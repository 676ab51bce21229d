/*
 * Lets any number of parameterless handlers subscribe, and notifies them all on demand. The
 * localization class keeps one shared instance and raises it when a language is selected or
 * refreshed.
 */
using System;
using System.Collections.Generic;

namespace Ralvobex.ContentSharing.Localization
{
    public class LanguageChangeEvent
    {
        public delegate void LanguageChangeDelegate();
        private LanguageChangeDelegate OnLanguageChangeEvent;
        public event LanguageChangeDelegate OnLanguageChange
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls do not lose a handler.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                OnLanguageChangeEvent = (LanguageChangeDelegate)System.Delegate.Combine(OnLanguageChangeEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                OnLanguageChangeEvent = (LanguageChangeDelegate)System.Delegate.Remove(OnLanguageChangeEvent, value);
            }
        }

        /// <summary>
        /// Invokes handlers in subscription order; with no subscribers the field is null and
        /// nothing happens.
        /// </summary>
        public void LanguageChange()
        {
            if (OnLanguageChangeEvent != null) OnLanguageChangeEvent();
        }
    }
}
