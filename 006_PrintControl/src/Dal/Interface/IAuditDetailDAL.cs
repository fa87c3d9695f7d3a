using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for print-job audit details; implemented by AuditDetailDAL.
    /// </summary>
    public interface IAuditDetailDAL
    {
        AuditDetailEntity GetAuditDetail(AuditDetailPK auditdetailpk);
        List<AuditDetailEntity> GetAuditDetail(string sn);
        List<AuditDetailEntity> GetAuditDetailByJobID(string puJobID);
    }
}
