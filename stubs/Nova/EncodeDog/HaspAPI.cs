// Stand-in for the HASP hardware dongle API (Sentinel HASP login, read-only memory, logout).
// There is no dongle here, and no dongle check may pass: login always fails, and nothing can be
// read without a login.
using System;

namespace Nova.EncodeDog
{
    public class HaspAPI
    {
        private bool _loggedIn;

        /// <summary>
        /// Logs in to the dongle with the given feature; always false (no dongle is present).
        /// </summary>
        public bool Loginhasp(int feature)
        {
            this._loggedIn = false;
            return false;
        }

        /// <summary>
        /// Reads <paramref name="length"/> bytes of the dongle's read-only memory; false, leaving
        /// <paramref name="buffer"/> as it is, without a login.
        /// </summary>
        public bool ReadHaspFromReadOnlyMemory(int offset, int length, ref byte[] buffer)
        {
            return this._loggedIn;
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        public void LogoutHasp()
        {
            this._loggedIn = false;
        }
    }
}
