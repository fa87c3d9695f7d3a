namespace PrintControl.Entity {
   // WebSitesEntity
   [System.Serializable()]
   public class WebSitesEntity : IWebSitesEntity {

       #region Private members for properties
       /// <summary>
       /// Entities compare by reference; WebID is not used for equality.
       /// </summary>
       protected int _webid;
       protected string _website;
       protected string _websitedescription;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the WebSitesEntity class.</summary>
       public WebSitesEntity() {}

       /// <summary>Initializes a new instance of the WebSitesEntity class.</summary>
       /// <param name="pWebid"></param>
       /// <param name="pWebsite"></param>
       /// <param name="pWebsitedesc"></param>
       public WebSitesEntity(int pWebid, string pWebsite, string pWebsitedesc) {
           // Values given here skip the 255-character checks and leave _bIsChanged false.
           _webid = pWebid;
           _website = pWebsite;
           _websitedescription = pWebsitedesc;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the WebID</summary>
       public virtual int WebID {
           set { _bIsChanged |= (_webid != value); _webid = value; } 
           get { return _webid; }
       }

       /// <summary>Will contain the WebSite</summary>
       public virtual string WebSite {
           set {
                // Null is allowed; strings longer than 255 characters throw before the change flag
                // is updated.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("WebSite", "WebSite value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_website != value);  _website = value; } 
           get { return _website; }
       }

       /// <summary>Will contain the WebDescription</summary>
       public virtual string WebDescription {
           set {
                // The description follows the same 255-character limit as WebSite.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("WebDescription", "WebDescription value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_websitedescription != value);  _websitedescription = value; } 
           get { return _websitedescription; }
       }
       #endregion
   } // End of Entity class
}
