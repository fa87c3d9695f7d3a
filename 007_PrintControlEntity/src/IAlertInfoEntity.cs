/*
 * Declares the properties of an alert record and a collection contract that adds a typed indexer,
 * Add and Clear on top of ICollection. Implementers must therefore also supply Count, SyncRoot,
 * IsSynchronized, CopyTo and GetEnumerator.
 */
using System;

namespace PrintControl.Entity
{
	#region AlertInfoEntity
	
	public interface IAlertInfoEntity
	{
        String PrinterIP { get; set; }
        Int32 PtrAlertCode { get; set; }
        String PtrAlertDescription { get; set; }
        Int32 PtrAlertGroup { get; set; }
        Int32 PtrAlertSeverityLevel { get; set; }
        Int32 PtrAlertTime { get; set; }
        Int32 PtrAlertTrainingLevel { get; set; }
        DateTime ResolvedTime { get; set; }
	}
    public interface IAlertInfoEntityCollection : System.Collections.ICollection
    {
        AlertInfoEntity this[int index] { get; set; }

        //Adds the pAlertInfoEntity AlertInfoEntity to the internally held IList.
        void Add(AlertInfoEntity pAlertInfoEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
