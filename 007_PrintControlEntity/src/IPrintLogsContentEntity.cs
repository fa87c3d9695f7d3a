/*
 * Holds a text body linked to a print job, with its own content id, the job id and ten spare
 * string fields.
 */
namespace PrintControl.Entity
{
    public interface IPrintLogsContentEntity
    {
        int Pu_ContentID
        {
            get;
            set;
        }
        /// <summary>
        /// Pu_JobID is an int, the same type as JobID in IPrintLogsEntity, so a content row can be
        /// matched to a log row by value.
        /// </summary>
        int Pu_JobID
        {
            get;
            set;
        }
        string Pu_Content
        {
            get;
            set;
        }
        /// <summary>
        /// Pu_Uda01 to Pu_Uda10 have no meaning fixed in this interface; the code that fills them
        /// decides what each one holds.
        /// </summary>
        string Pu_Uda01
        {
            get;
            set;
        }
        string Pu_Uda02
        {
            get;
            set;
        }
        string Pu_Uda03
        {
            get;
            set;
        }
        string Pu_Uda04
        {
            get;
            set;
        }
        string Pu_Uda05
        {
            get;
            set;
        }
        string Pu_Uda06
        {
            get;
            set;
        }
        string Pu_Uda07
        {
            get;
            set;
        }
        string Pu_Uda08
        {
            get;
            set;
        }
        string Pu_Uda09
        {
            get;
            set;
        }
        string Pu_Uda10
        {
            get;
            set;
        }
    }
}
