/*
 * Declares the read-write contract for an audit detail record, whose key is carried as a single
 * AuditDetailPK value. No collection contract is declared alongside it.
 */
using System;

namespace PrintControl.Entity
{
    public interface IAuditDetailEntity
    {
        AuditDetailPK AuditdetailPK
        {
            get;
            set;
        }
        String Document_Title
        {
            get;
            set;
        }
        Int32 UserID
        {
            get;
            set;
        }
        String Action_Type
        {
            get;
            set;
        }
        String Action_By
        {
            get;
            set;
        }
        DateTime AuditDatetime
        {
            get;
            set;
        }
        String SN
        {
            get;
            set;
        }
    }
}
