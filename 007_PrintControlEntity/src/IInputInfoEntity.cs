/*
 * Describes one PtrInput record of a printer, keyed by PrinterIP, with its capacity unit, current
 * level, dimension unit, maximum capacity, media name, model and type.
 */
namespace PrintControl.Entity
{
    public interface IInputInfoEntity
    {
        string PrinterIP
        {
            get;
            set;
        }
        int PtrInputCapacityUnit
        {
            get;
            set;
        }
        /// <summary>
        /// PtrInputCurrentLevel and PtrInputMaxCapacity are plain ints with no range declared, so
        /// this interface allows a negative level or a level above capacity.
        /// </summary>
        int PtrInputCurrentLevel
        {
            get;
            set;
        }
        string PtrInputDescription
        {
            get;
            set;
        }
        int PtrInputDimUnit
        {
            get;
            set;
        }
        int PtrInputMaxCapacity
        {
            get;
            set;
        }
        string PtrInputMediaName
        {
            get;
            set;
        }
        string PtrInputModel
        {
            get;
            set;
        }
        int PtrInputType
        {
            get;
            set;
        }
    }
}
