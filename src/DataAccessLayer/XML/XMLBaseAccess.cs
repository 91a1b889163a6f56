/*
 * Reads typed values from a named child element of an XElement for derived classes, turning the
 * child's text into a number, bool, string or date. Each getter looks the child up by name and
 * then parses its text. A missing child or bad text gives a fallback value instead of an
 * exception. The class holds no state, and its protected constructor means only subclasses create
 * it.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace GalreLia.DataAccessLayer.XML {
    class XMLBaseAccess {
        protected XMLBaseAccess() {
        }
        /// <summary>
        /// The nullable getters return null both for a missing element and for unparsable text, so
        /// callers cannot tell the two apart.
        /// </summary>
        protected long? _GetLongValue( XElement el, string property ) {
            long valLong = 0;
            // The name is matched exactly, including any XML namespace, so a child in a namespace
            // is not found under a plain name. The el argument itself must not be null.
            if( el.Element( property ) == null ) {
                return null;
            }
            // Parsing uses the current culture with integer style, so " 42 " gives 42 but "4.2"
            // gives null.
            if( !long.TryParse( el.Element( property ).Value, out valLong ) ) {
                return null;
            }
            return valLong;
        }
        protected ulong? _GetULongValue( XElement el, string property ) {
            ulong valLong = 0;
            if( el.Element( property ) == null ) {
                return null;
            }
            // A negative text such as "-1" fails to parse and gives null.
            if( !ulong.TryParse( el.Element( property ).Value, out valLong ) ) {
                return null;
            }
            return valLong;
        }

        protected double? _GetDoubleValue( XElement el, string property ) {
            double valDouble = 0;
            if( el.Element( property ) == null ) {
                return null;
            }
            // Invariant culture makes "1.5" parse as 1.5 on any machine locale, while "1,5" gives
            // null because Float style allows no group separators.
            if( !double.TryParse( el.Element( property ).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out valDouble ) ) {
                return null;
            }
            return valDouble;
        }
        protected float? _GetFloatValue( XElement el, string property ) {
            float valFloat = 0;
            if( el.Element( property ) == null ) {
                return null;
            }
            // Parsed with the same invariant rules as the double getter.
            if( !float.TryParse( el.Element( property ).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out valFloat ) ) {
                return null;
            }
            return valFloat;
        }
        /// <summary>
        /// Like _GetLongValue, but falls back to 0 instead of null.
        /// </summary>
        protected long _GetLongNotNullValue( XElement el, string property ) {
            long valLong = 0;
            if( el.Element( property ) == null ) {
                return 0;
            }
            // Text beyond the long range, such as 9223372036854775808, also yields 0.
            if( !long.TryParse( el.Element( property ).Value, out valLong ) ) {
                return 0;
            }
            return valLong;
        }
        protected bool? _GetBoolValue( XElement el, string property ) {
            bool valBool = false;
            if( el.Element( property ) == null ) {
                return null;
            }
            // Matching ignores case and surrounding whitespace, so " TRUE " gives true, but "1" or
            // "yes" gives null.
            if( !bool.TryParse( el.Element( property ).Value, out valBool ) ) {
                return null;
            }
            return valBool;
        }

        /// <summary>
        /// A missing element gives an empty string, never null.
        /// </summary>
        protected string _GetStringValue( XElement el, string property ) {
            if( el.Element( property ) == null ) {
                return "";
            }
            // Value joins all descendant text, and an element that is present but empty also gives
            // an empty string.
            return el.Element( property ).Value;
        }
        protected string _GetURLValue( XElement el, string property ) {
            if( el.Element( property ) == null ) {
                return "";
            }
            // The text is returned unchanged, with no check that it forms a URL.
            return el.Element( property ).Value;
        }
        /// <summary>
        /// Missing or unparsable dates give DateTime.MinValue. Parsing follows the current culture.
        /// </summary>
        protected DateTime _GetDateTimeValue( XElement el, string property ) {
            if( el.Element( property ) == null ) {
                return DateTime.MinValue;
            }
            DateTime datetime;
            // With no fixed format, a value such as 03/04 can map to different days on machines
            // with different locales.
            if( !DateTime.TryParse( el.Element( property ).Value, out datetime ) ) {
                return DateTime.MinValue;
            }
            return datetime;
        }
    }
}
