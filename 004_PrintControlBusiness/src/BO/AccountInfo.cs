using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// A user's account as an MFP or an outside system asks for it (UsersBLL.GetAccountInfo).
    /// </summary>
    [DataContract]
    public class AccountInfo
    {
        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserFullName { get; set; }

        [DataMember]
        public string UserPassword { get; set; }

        [DataMember]
        public decimal Balance { get; set; }

        [DataMember]
        public decimal BalanceColor { get; set; }

        [DataMember]
        public string CardId { get; set; }

        [DataMember]
        public string MfpLoginId { get; set; }

        /// <summary>
        /// What the user may do at the asked printer; null when no printer was given.
        /// </summary>
        [DataMember]
        public AclFunction AclFunction { get; set; }

        [DataMember]
        public PagesSummary PagesSummary { get; set; }

        [DataMember]
        public List<UnitPrice> UnitPrices { get; set; }
    }

    /// <summary>
    /// Functions allowed at a printer, each "Y" or "N".
    /// </summary>
    [DataContract]
    public class AclFunction
    {
        [DataMember]
        public string MonoPrint { get; set; }

        [DataMember]
        public string ColorPrint { get; set; }

        [DataMember]
        public string MonoCopy { get; set; }

        [DataMember]
        public string ColorCopy { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        public string Scan { get; set; }
    }

    /// <summary>
    /// Pages the user has used so far, by function and color.
    /// </summary>
    [DataContract]
    public class PagesSummary
    {
        [DataMember]
        public decimal MonoPrint { get; set; }

        [DataMember]
        public decimal ColorPrint { get; set; }

        [DataMember]
        public decimal MonoCopy { get; set; }

        [DataMember]
        public decimal ColorCopy { get; set; }

        [DataMember]
        public decimal MonoFax { get; set; }

        [DataMember]
        public decimal ColorFax { get; set; }

        [DataMember]
        public decimal MonoScan { get; set; }

        [DataMember]
        public decimal ColorScan { get; set; }
    }

    /// <summary>
    /// Price per page at a printer; an empty PaperSize holds the default prices.
    /// </summary>
    [DataContract]
    public class UnitPrice
    {
        [DataMember]
        public string PaperSize { get; set; }

        [DataMember]
        public decimal MonoUnitPrice { get; set; }

        [DataMember]
        public decimal ColorUnitPrice { get; set; }

        [DataMember]
        public decimal PaperUnitPrice { get; set; }
    }
}
