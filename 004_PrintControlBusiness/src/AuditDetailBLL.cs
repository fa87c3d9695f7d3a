/*
 * Static business methods over audit-detail records. Writes go through a generic save on a shared
 * CommonDal, and reads go through a shared audit-detail data access object.
 * InsertAuditDetailWhenKeyWords loads the job's existing rows to reuse their SN. It then builds a
 * new row keyed by job ID and audit level and saves it. HasSN is a primary-key lookup of the job's
 * level-0 row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrintControl.Entity;
using PrintControl.Dal;

namespace PrintControl.Business
{
    public class AuditDetailBLL : AbstractBLL
    {
        static readonly IAuditDetailDAL AuditDetailDal = new AuditDetailDAL();
        static readonly ICommonDal CommonDal = new CommonDal();

        #region 写到审核表中
        /// <summary>
        /// Calls the same SaveEntity as InsertAuditDetail, so updating and inserting behave the
        /// same here.
        /// </summary>
        public static void UpdateAuditDetail(AuditDetailEntity auditDetailEntity)
        {
            CommonDal.SaveEntity<AuditDetailEntity>(auditDetailEntity);
        }

        public static void InsertAuditDetail(AuditDetailEntity auditDetailEntity)
        {
            CommonDal.SaveEntity<AuditDetailEntity>(auditDetailEntity);
        }

        public static void InsertAuditDetailWhenKeyWords(UsersEntity user, PrintQueueEntity printQueue,
            string auditUser, string actionType)
        {
            // A null user is recorded as UserID 0, not rejected.
            int userID = user == null ? 0 : user.UserID;

            // printQueue is dereferenced here and below, so it must not be null.
            List<AuditDetailEntity> auditDetailList = AuditDetailBLL.GetAuditDetailByJobID(printQueue.QUEUE_ID);
            // Only a null list skips the insert; an empty list leaves SN null.
            if (auditDetailList != null)
            {
                string SN = auditDetailList.Select(a => a.SN).FirstOrDefault();
                // For action "A" the row is recorded one level below the queue's current level;
                // for example, CURRENT_AUDIT_LEVEL 3 gives level 2. Every other action type keeps
                // the current level.
                AuditDetailPK pk = new AuditDetailPK
                {
                    PU_JobID = printQueue.QUEUE_ID,
                    Current_Audit_Level = (actionType == "A" ? printQueue.CURRENT_AUDIT_LEVEL - 1 : printQueue.CURRENT_AUDIT_LEVEL)
                };

                // The SN is the one taken from the first existing row, so every row of the job
                // shares it.
                AuditDetailEntity auditDetailEntity = new AuditDetailEntity
                {
                    AuditdetailPK = pk,
                    Document_Title = printQueue.DOCUMENT_TITLE,
                    UserID = userID,
                    Action_Type = actionType,
                    Action_By = auditUser,
                    AuditDatetime = DateTime.Now,
                    SN = SN
                };

                InsertAuditDetail(auditDetailEntity);
            }
        }
        #endregion
        
        #region Audit_Detail表
        /// <summary>
        /// Does not read the SN value; it only tests whether a row exists at audit level 0 for this
        /// job.
        /// </summary>
        public static bool HasSN(string queueID)
        {
            AuditDetailPK pk = new AuditDetailPK
            {
                PU_JobID = queueID,
                Current_Audit_Level = 0
            };

            AuditDetailEntity auditDetailEntity = AuditDetailDal.GetAuditDetail(pk);
            return (auditDetailEntity != null);
        }

        /// <summary>
        /// The SN comes from whichever row the data layer returns first.
        /// </summary>
        public static string GetSN(string queueID)
        {
            // Returns null when the job has no audit rows.
            return AuditDetailBLL.GetAuditDetailByJobID(queueID).Select(a => a.SN).FirstOrDefault();
        }

        public static List<AuditDetailEntity> GetAuditDetail(string sn)
        {
            return AuditDetailDal.GetAuditDetail(sn);
        }

        public static List<AuditDetailEntity> GetAuditDetailByJobID(string puJobID)
        {
            return AuditDetailDal.GetAuditDetailByJobID(puJobID);
        }
        #endregion
    }
}
