/*
 * Describes a security level with an int id and a name, an int Similarity, string switches for
 * no-print and need-destroyed, and an int AuditLevel.
 */
namespace PrintControl.Entity
{
    public interface ISecurityLevelEntity
    {
        int LevelID
        {
            get;
            set;
        }
        string LevelName
        {
            get;
            set;
        }
        int Similarity
        {
            get;
            set;
        }
        string IsNoPrint
        {
            get;
            set;
        }
        string IsNeedDestroyed
        {
            get;
            set;
        }
        /// <summary>
        /// AuditLevel has the same int type as AUDIT_LEVEL in IPrintQueueEntity.
        /// </summary>
        int AuditLevel
        {
            get;
            set;
        }
    }
}
