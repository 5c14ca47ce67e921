using System;

namespace ProcessManager2.Common {
    /// <typeparam name="T">Type of the parameter to create</typeparam>
    public class OneParameter<T> : EventArgs {
        /// <summary>
        /// Constructor. Sets the T value.
        /// </summary>
        /// <param name="value">Stored value.</param>
        private OneParameter(T value) {
            Value = value;
        }

        /// <summary>
        /// Stored value. Readonly.
        /// </summary>
        public readonly T Value;

        /// <summary>
        /// Cast operator to this store value.
        /// </summary>
        /// <param name="item">Input value</param>
        /// <returns>Stored value.</returns>
        public static implicit operator OneParameter<T>(T item) {
            return new OneParameter<T>(item);
        }
    }
}
