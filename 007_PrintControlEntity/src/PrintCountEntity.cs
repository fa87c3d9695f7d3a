namespace PrintControl.Entity {
   // PrintCountEntity
   [System.Serializable()]
   public class PrintCountEntity : IPrintCountEntity {

       #region Private members for properties
       /// <summary>
       /// Unlike the other entities, this one has no change or delete flags, and its setters do no
       /// validation.
       /// </summary>
       protected int _printCountID;
       protected int _getDataDuration;
       protected int _deliverReportDuration;
       protected int _deliverReportType;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the PrintCountEntity class.</summary>
       public PrintCountEntity() {}

       /// <summary>Initializes a new instance of the PrintCountEntity class.</summary>
       /// <param name="getDataDuration"></param>
       /// <param name="deliverReportDuration"></param>
       /// <param name="deliverReportType"></param>
       public PrintCountEntity(int getDataDuration, int deliverReportDuration, int deliverReportType) {
           // PrintCountID is left at 0 by this constructor and must be set separately.
           _getDataDuration = getDataDuration;
           _deliverReportDuration = deliverReportDuration;
           _deliverReportType = deliverReportType;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the PrintCountID</summary>
       public virtual int PrintCountID {
           // Plain assignment: no range check, so zero or negative durations are accepted as
           // given.
           set {  _printCountID = value; } 
           get { return _printCountID; }
       }

       /// <summary>Will contain the GetDataDuration</summary>
       public virtual int GetDataDuration {
           set { _getDataDuration = value; } 
           get { return _getDataDuration; }
       }

       /// <summary>Will contain the DeliverReportDuration</summary>
       public virtual int DeliverReportDuration {
           set { _deliverReportDuration = value; } 
           get { return _deliverReportDuration; }
       }

       /// <summary>Will contain the DeliverReportType</summary>
       public virtual int DeliverReportType {
           set { _deliverReportType = value; } 
           get { return _deliverReportType; }
       }
       #endregion
   } // End of Entity class
}
