using System;

namespace quabeVan
{
    /// <summary>
    /// EventArgs class to wrap the event arguments wisely
    /// </summary>
    public class quabeVanEventArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// Set only in the constructor, so both values stay fixed for the object's lifetime.
        /// </summary>
        private object m_commonParams;
        private object m_customParams;

        /// <summary>
        /// Both arguments are stored as given, with no check, so null is accepted and handed back
        /// unchanged by the properties.
        /// </summary>
        public quabeVanEventArgs(object commonParams, object customParams)
        {
            this.m_commonParams = commonParams;
            this.m_customParams = customParams;
        }

        /// <summary>
        /// Common VALVANOR parameters, presented in each event
        /// </summary>
        public object CommonParameters
        {
            get { return this.m_commonParams; }
        }

        /// <summary>
        /// Custom parameters for a specific VALVANOR event
        /// </summary>
        public object CustomParameters
        {
            get { return this.m_customParams; }
        }

        #region IDisposable Members

        /// <summary>
        /// Called with true from Dispose(); derived classes can override this to release their own
        /// state, and the release step runs only when the flag is true.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseMemberObjects();
            }
        }

        //Diconnect all references
        private void ReleaseMemberObjects()
        {

        }

        /// <summary>
        /// Explicit Dispose function
        /// </summary>
        public void Dispose()
        {
            // Disconnect References
            Dispose(true);

            // Since we disconnected all references
            // Correct implementation would also have a VS-Style Finalizer,
            // in which case we should relieve it from finalization queue,
            // since it has been already disposed
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
