using ProcessManager2.Backend;
using ProcessManager2.Registration_system;

namespace ProcessManager2 {
    /// <summary>
    /// Encaspulate the registration of this application in one place.
    /// </summary>
    public class TellaVoRegistration : Registration {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="storage">Data storage for registration</param>
        public TellaVoRegistration(DataModel storage) : base(14, "APP_MAGIC_PLACEHOLDER", storage) {
        }
    }
}
