using System;

namespace PrintControl.Entity {
   // PrinterConsumableEntity
   [System.Serializable()]
   public class PrinterConsumableEntity : IPrinterConsumableEntity {

       #region Private members for properties
       /// <summary>
       /// No Equals or GetHashCode override here, so instances compare by reference.
       /// </summary>
       protected int _consumindex;
       protected int _printerid;
       protected string _consumtype;
       protected DateTime _consumadddatetime;
       protected decimal _consumprice;
       protected int _consumcount;
       protected string _consumcomment;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the PrinterConsumableEntity class.</summary>
       public PrinterConsumableEntity() {}

       /// <summary>Initializes a new instance of the PrinterConsumableEntity class.</summary>
       /// <param name="pPrinterid"></param>
       /// <param name="pConsumType"></param>
       /// <param name="pConsumAddDateTime"></param>
       /// <param name="pConsumPrice"></param>
       /// <param name="pConsumCount"></param>
       /// <param name="pConsumComment"></param>
       public PrinterConsumableEntity(int pPrinterid, string pConsumType, DateTime pConsumAddDateTime, decimal pConsumPrice, int pConsumCount, string pConsumComment) {
           // The constructor leaves ConsumIndex at 0 and bypasses the length checks and change
           // tracking of the property setters.
           _printerid = pPrinterid;
           _consumtype = pConsumType;
           _consumadddatetime = pConsumAddDateTime;
           _consumprice = pConsumPrice;
           _consumcount = pConsumCount;
           _consumcomment = pConsumComment;
       }

       /// <summary>Initializes a new instance of the PrinterConsumableEntity class.</summary>
       /// <param name="pPrinterid"></param>
       /// <param name="pConsumType"></param>
       /// <param name="pConsumAddDateTime"></param>
       /// <param name="pConsumCount"></param>
       public PrinterConsumableEntity(int pPrinterid, string pConsumType, DateTime pConsumAddDateTime, int pConsumCount) {
           // ConsumPrice stays 0 and ConsumComment stays null with this overload.
           _printerid = pPrinterid;
           _consumtype = pConsumType;
           _consumadddatetime = pConsumAddDateTime;
           _consumcount = pConsumCount;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the ConsumIndex</summary>
       public virtual int ConsumIndex {
           set { _bIsChanged |= (_consumindex != value); _consumindex = value; } 
           get { return _consumindex; }
       }

       /// <summary>Will contain the Printerid</summary>
       public virtual int Printerid {
           set { _bIsChanged |= (_printerid != value); _printerid = value; } 
           get { return _printerid; }
       }

       /// <summary>Will contain the ConsumType</summary>
       public virtual string ConsumType {
           set {
                // ConsumType accepts null or up to 50 characters; longer throws
                // ArgumentOutOfRangeException and nothing is stored.
                if((value != null))
					if(value.Length > 50) { throw new System.ArgumentOutOfRangeException("ConsumType", "ConsumType value, cannot contain more than 50 characters"); }
				_bIsChanged |= (_consumtype != value);  _consumtype = value; } 
           get { return _consumtype; }
       }

       /// <summary>Will contain the ConsumAddDateTime</summary>
       public virtual DateTime ConsumAddDateTime {
           // DateTime comparison uses ticks only, so a value differing just in Kind counts as
           // unchanged.
           set { _bIsChanged |= (_consumadddatetime != value); _consumadddatetime = value; } 
           get { return _consumadddatetime; }
       }

       /// <summary>Will contain the ConsumPrice</summary>
       public virtual decimal ConsumPrice {
           // Decimal equality ignores scale, so setting 1.0 over 1.00 does not mark the entity
           // changed.
           set { _bIsChanged |= (_consumprice != value); _consumprice = value; } 
           get { return _consumprice; }
       }

       /// <summary>Will contain the ConsumCount</summary>
       public virtual int ConsumCount {
           set { _bIsChanged |= (_consumcount != value); _consumcount = value; } 
           get { return _consumcount; }
       }

       /// <summary>Will contain the ConsumComment</summary>
       public virtual string ConsumComment {
           set {
                // The comment may be null or up to 255 characters.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("ConsumComment", "ConsumComment value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_consumcomment != value);  _consumcomment = value; } 
           get { return _consumcomment; }
       }
       #endregion
   } // End of Entity class
}
