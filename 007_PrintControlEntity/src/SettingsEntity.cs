/*
 * Holds twenty-one string values, F0 through F20, each behind a virtual property with a length
 * check and change tracking. F0 is limited to 50 characters and F1 to F20 to 255; a longer value
 * throws ArgumentOutOfRangeException naming the property before the field or the flag is touched,
 * while null is always accepted. Every setter ORs a difference test into the shared _bIsChanged
 * flag, which no member here lowers. Values can arrive through the setters, through a constructor
 * taking all twenty-one strings, or through one taking only F0; both constructors write fields
 * directly and skip the checks.
 */
using System;



namespace PrintControl.Entity
{
    [Serializable]
    public class SettingsEntity : ISettingsEntity
    {
        #region class members

        /// <summary>
        /// The only field capped at 50 characters and the only one the one-argument constructor
        /// fills.
        /// </summary>
        protected string _f0;
        /// <summary>
        /// This field and _f2 through _f20 all share the same 255-character setter limit.
        /// </summary>
        protected string _f1;
        protected string _f2;
        protected string _f3;
        protected string _f4;
        protected string _f5;
        protected string _f6;
        protected string _f7;
        protected string _f8;
        protected string _f9;
        protected string _f10;
        protected string _f11;
        protected string _f12;
        protected string _f13;
        protected string _f14;
        protected string _f15;
        protected string _f16;
        protected string _f17;
        protected string _f18;
        protected string _f19;
        protected string _f20;
        protected bool _bIsDeleted;
        /// <summary>
        /// Set by any setter that stores a different string and left set even if a later edit
        /// restores the old text.
        /// </summary>
        protected bool _bIsChanged;
        #endregion

        #region constructors

        /// <summary>
        ///	Constructs a new SettingsEntity instance.
        ///</summary>
        public SettingsEntity()
        {
        }
        /// <summary>
        ///	Constructs a new SettingsEntity instance.
        ///</summary>
        public SettingsEntity(string pF0, string pF1, string pF2, string pF3, string pF4, string pF5, string pF6, string pF7, string pF8, string pF9, string pF10, string pF11, string pF12, string pF13, string pF14, string pF15, string pF16, string pF17, string pF18, string pF19, string pF20)
        {
            // Arguments are copied straight into the fields, bypassing the setters: there is no
            // length check and the flag stays false, so a 300-character pF5 is stored even though
            // the F5 setter would reject it.
            _f0 = pF0;
            _f1 = pF1;
            _f2 = pF2;
            _f3 = pF3;
            _f4 = pF4;
            _f5 = pF5;
            _f6 = pF6;
            _f7 = pF7;
            _f8 = pF8;
            _f9 = pF9;
            _f10 = pF10;
            _f11 = pF11;
            _f12 = pF12;
            _f13 = pF13;
            _f14 = pF14;
            _f15 = pF15;
            _f16 = pF16;
            _f17 = pF17;
            _f18 = pF18;
            _f19 = pF19;
            _f20 = pF20;
        }
        /// <summary>
        ///	Constructs a new SettingsEntity instance.
        ///</summary>
        public SettingsEntity(string pF0)
        {
            // Only _f0 is set; _f1 to _f20 remain null until assigned.
            _f0 = pF0;
        }
        #endregion

        #region properties
        public virtual string F0
        {
            get { return _f0; }
            set
            {
                // A 50-character value passes, while 51 throws ArgumentOutOfRangeException with
                // the parameter name F0.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("F0", "F0 value, cannot contain more than 50 characters");
                }
                // Text is compared by value, so an equal string from another instance leaves the
                // flag alone, while null against an empty string counts as a change.
                _bIsChanged |= _f0 != value;
                _f0 = value;
            }
        }
        public virtual string F1
        {
            get { return _f1; }
            set
            {
                // From F1 on the ceiling is 255 characters rather than F0's 50.
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F1", "F1 value, cannot contain more than 255 characters");
                }
                // The check above runs first, so a rejected value never reaches this line and
                // cannot mark the entity changed.
                _bIsChanged |= _f1 != value;
                _f1 = value;
            }
        }
        public virtual string F2
        {
            get { return _f2; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F2", "F2 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f2 != value;
                _f2 = value;
            }
        }
        public virtual string F3
        {
            get { return _f3; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F3", "F3 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f3 != value;
                _f3 = value;
            }
        }
        public virtual string F4
        {
            get { return _f4; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F4", "F4 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f4 != value;
                _f4 = value;
            }
        }
        public virtual string F5
        {
            get { return _f5; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F5", "F5 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f5 != value;
                _f5 = value;
            }
        }
        public virtual string F6
        {
            get { return _f6; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F6", "F6 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f6 != value;
                _f6 = value;
            }
        }
        public virtual string F7
        {
            get { return _f7; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F7", "F7 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f7 != value;
                _f7 = value;
            }
        }
        public virtual string F8
        {
            get { return _f8; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F8", "F8 value, cannot contain more than 255 characters");
                }
                // String inequality is ordinal and case-sensitive, so replacing "abc" with "ABC"
                // marks the entity changed.
                _bIsChanged |= _f8 != value;
                _f8 = value;
            }
        }
        public virtual string F9
        {
            get { return _f9; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F9", "F9 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f9 != value;
                _f9 = value;
            }
        }
        public virtual string F10
        {
            get { return _f10; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F10", "F10 value, cannot contain more than 255 characters");
                }
                // A null value skips the length test and is stored; if the field already held
                // null, the flag keeps its previous state.
                _bIsChanged |= _f10 != value;
                _f10 = value;
            }
        }
        public virtual string F11
        {
            get { return _f11; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F11", "F11 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f11 != value;
                _f11 = value;
            }
        }
        public virtual string F12
        {
            get { return _f12; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F12", "F12 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f12 != value;
                _f12 = value;
            }
        }
        public virtual string F13
        {
            get { return _f13; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F13", "F13 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f13 != value;
                _f13 = value;
            }
        }
        public virtual string F14
        {
            get { return _f14; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F14", "F14 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f14 != value;
                _f14 = value;
            }
        }
        public virtual string F15
        {
            get { return _f15; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F15", "F15 value, cannot contain more than 255 characters");
                }
                // The property is virtual, so a derived class that overrides it replaces both the
                // length check and the flag update for this field.
                _bIsChanged |= _f15 != value;
                _f15 = value;
            }
        }
        public virtual string F16
        {
            get { return _f16; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F16", "F16 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f16 != value;
                _f16 = value;
            }
        }
        public virtual string F17
        {
            get { return _f17; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F17", "F17 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f17 != value;
                _f17 = value;
            }
        }
        public virtual string F18
        {
            get { return _f18; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F18", "F18 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f18 != value;
                _f18 = value;
            }
        }
        public virtual string F19
        {
            get { return _f19; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F19", "F19 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _f19 != value;
                _f19 = value;
            }
        }
        public virtual string F20
        {
            get { return _f20; }
            set
            {
                // A 255-character value is the longest accepted; 256 throws with the parameter
                // name F20.
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("F20", "F20 value, cannot contain more than 255 characters");
                }
                // Like every other field, it is checked on its own; no setter validates one value
                // against another.
                _bIsChanged |= _f20 != value;
                _f20 = value;
            }
        }
        #endregion
    }
}
