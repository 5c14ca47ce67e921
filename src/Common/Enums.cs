using System;
using System.Collections;
using System.Collections.Generic;

namespace ProcessManager2.Common {
    /// <summary>
    /// Enum helpers. Mostly Enumerable for enums
    /// </summary>
	public static class Enums {
        /// <summary>
        /// This has two purposes. It is a class which gives an
        /// enumerator for an enum type, and also can create that
        /// for us.. albeit poorly.
        /// </summary>
        /// <typeparam name="T">The enum type.</typeparam>
		class EnumEnumerator<T> : IEnumerable<T> {
            /// <summary>
            /// This is for us. Not sure about this.
            /// </summary>
			IEnumerator<T> IEnumerable<T>.GetEnumerator() {
				foreach (T item in Enum.GetValues(typeof(T)))
					yield return item;
			}

            /// <summary>
            /// This is for external.
            /// </summary>
			IEnumerator IEnumerable.GetEnumerator() {
				return Enum.GetValues(typeof(T)).GetEnumerator();
			}
		}

        /// <summary>
        /// This is necessary because you can't 
        /// Parse an enum in a legacy application
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
        /// <param name="value">A string with the enum value</param>
        /// <returns>The enum in question</returns>
		public static T Parse<T>(string value) {
            Ensure.NotMissing("value", value);
			return (T)Enum.Parse(typeof(T), value);
		}

        /// <summary>
        /// The values for the enum type
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
		public static IEnumerable<T> Values<T>() {
			return (T[])Enum.GetValues(typeof(T));
		}
	}}
