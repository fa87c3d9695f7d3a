/*
 * Holds one print log content record: a job id, a content text, and ten optional text slots, plus
 * a change flag. The constructors write fields directly. Each property setter compares the new
 * value with the stored one and ORs the result into _bIsChanged, so the flag turns true on the
 * first real change and never resets here. The ten Uda setters throw on strings longer than 255
 * characters before assigning anything.
 */
namespace PrintControl.Entity {
   // PrintLogsContentEntity
   [System.Serializable()]
   public class PrintLogsContentEntity : IPrintLogsContentEntity {

       #region Private members for properties
       /// <summary>
       /// Neither constructor sets this field, so it stays 0 until the Pu_ContentID setter assigns
       /// it.
       /// </summary>
       protected int _pucontentid;
       protected int _pujobid;
       /// <summary>
       /// Unlike the ten slots below, this string has no length limit in its setter.
       /// </summary>
       protected string _pucontent;
       /// <summary>
       /// This is the first of ten parallel slots, _puuda01 to _puuda10. Each may be null, and each
       /// setter caps it at 255 characters.
       /// </summary>
       protected string _puuda01;
       protected string _puuda02;
       protected string _puuda03;
       protected string _puuda04;
       protected string _puuda05;
       protected string _puuda06;
       protected string _puuda07;
       protected string _puuda08;
       protected string _puuda09;
       protected string _puuda10;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the PrintLogsContentEntity class.</summary>
       public PrintLogsContentEntity() {}

       /// <summary>Initializes a new instance of the PrintLogsContentEntity class.</summary>
       /// <param name="pPuJobId"></param>
       /// <param name="pPuContent"></param>
       /// <param name="pPuUda01"></param>
       /// <param name="pPuUda02"></param>
       /// <param name="pPuUda03"></param>
       /// <param name="pPuUda04"></param>
       /// <param name="pPuUda05"></param>
       /// <param name="pPuUda06"></param>
       /// <param name="pPuUda07"></param>
       /// <param name="pPuUda08"></param>
       /// <param name="pPuUda09"></param>
       /// <param name="pPuUda10"></param>
       public PrintLogsContentEntity(int pPuJobId, string pPuContent, string pPuUda01, string pPuUda02, string pPuUda03, string pPuUda04, string pPuUda05, string pPuUda06, string pPuUda07, string pPuUda08, string pPuUda09, string pPuUda10) {
           // Fields are written directly here, so the setters' 255-character checks do not run and
           // _bIsChanged stays false. For example, a 300-character pPuUda01 is stored without
           // error.
           _pujobid = pPuJobId;
           _pucontent = pPuContent;
           _puuda01 = pPuUda01;
           _puuda02 = pPuUda02;
           _puuda03 = pPuUda03;
           _puuda04 = pPuUda04;
           _puuda05 = pPuUda05;
           _puuda06 = pPuUda06;
           _puuda07 = pPuUda07;
           _puuda08 = pPuUda08;
           _puuda09 = pPuUda09;
           _puuda10 = pPuUda10;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the Pu_ContentID</summary>
       public virtual int Pu_ContentID {
           // The |= keeps the flag true once any change has happened. Setting 5 over 0 turns it
           // true, and setting 5 again afterwards leaves it true rather than clearing it.
           set { _bIsChanged |= (_pucontentid != value); _pucontentid = value; } 
           get { return _pucontentid; }
       }

       /// <summary>Will contain the Pu_JobID</summary>
       public virtual int Pu_JobID {
           // Assigning the value already held, for example 7 over 7, leaves the flag as it was.
           set { _bIsChanged |= (_pujobid != value); _pujobid = value; } 
           get { return _pujobid; }
       }

       /// <summary>Will contain the Pu_Content</summary>
       public virtual string Pu_Content {
           // The string != operator compares contents, so assigning an equal but separate string
           // instance does not count as a change.
           set { _bIsChanged |= (_pucontent != value);  _pucontent = value; } 
           get { return _pucontent; }
       }

       /// <summary>Will contain the Pu_Uda01</summary>
       public virtual string Pu_Uda01 {
           set {
                // A null value skips the length test and is stored. Changing "x" to null still
                // sets the flag.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda01", "Pu_Uda01 value, cannot contain more than 255 characters"); }
				// This line runs only when the value is null or at most 255 characters long. A
				// 256-character value throws above, which keeps the old value and leaves the flag
				// untouched.
				_bIsChanged |= (_puuda01 != value);  _puuda01 = value; } 
           get { return _puuda01; }
       }

       /// <summary>Will contain the Pu_Uda02</summary>
       public virtual string Pu_Uda02 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda02", "Pu_Uda02 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda02 != value);  _puuda02 = value; } 
           get { return _puuda02; }
       }

       /// <summary>Will contain the Pu_Uda03</summary>
       public virtual string Pu_Uda03 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda03", "Pu_Uda03 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda03 != value);  _puuda03 = value; } 
           get { return _puuda03; }
       }

       /// <summary>Will contain the Pu_Uda04</summary>
       public virtual string Pu_Uda04 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda04", "Pu_Uda04 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda04 != value);  _puuda04 = value; } 
           get { return _puuda04; }
       }

       /// <summary>Will contain the Pu_Uda05</summary>
       public virtual string Pu_Uda05 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda05", "Pu_Uda05 value, cannot contain more than 255 characters"); }
				// The same order applies here: validate, then flag the change, then store. Moving
				// the assignment before the check would keep an oversized value even though the
				// call throws.
				_bIsChanged |= (_puuda05 != value);  _puuda05 = value; } 
           get { return _puuda05; }
       }

       /// <summary>Will contain the Pu_Uda06</summary>
       public virtual string Pu_Uda06 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda06", "Pu_Uda06 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda06 != value);  _puuda06 = value; } 
           get { return _puuda06; }
       }

       /// <summary>Will contain the Pu_Uda07</summary>
       public virtual string Pu_Uda07 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda07", "Pu_Uda07 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda07 != value);  _puuda07 = value; } 
           get { return _puuda07; }
       }

       /// <summary>Will contain the Pu_Uda08</summary>
       public virtual string Pu_Uda08 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda08", "Pu_Uda08 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda08 != value);  _puuda08 = value; } 
           get { return _puuda08; }
       }

       /// <summary>Will contain the Pu_Uda09</summary>
       public virtual string Pu_Uda09 {
           set {
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda09", "Pu_Uda09 value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_puuda09 != value);  _puuda09 = value; } 
           get { return _puuda09; }
       }

       /// <summary>Will contain the Pu_Uda10</summary>
       public virtual string Pu_Uda10 {
           set {
                // The same null and 255-character rules as Pu_Uda01 apply. A 255-character string
                // passes and a 256-character string throws ArgumentOutOfRangeException.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("Pu_Uda10", "Pu_Uda10 value, cannot contain more than 255 characters"); }
				// The flag is computed from the stored value before it is overwritten. Swapping
				// these two statements would compare the new value with itself and never mark a
				// change.
				_bIsChanged |= (_puuda10 != value);  _puuda10 = value; } 
           get { return _puuda10; }
       }
       #endregion
   } // End of Entity class
}
