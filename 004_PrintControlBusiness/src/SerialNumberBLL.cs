/*
 * Reads and writes serial-number rows through static DAL instances and computes the next
 * five-digit number for a group, year and secret flag. The computation runs under a process-wide
 * lock. It only reads existing rows, so the caller must insert the new number itself.
 */
using System.Linq;
using PrintControl.Entity;
using PrintControl.Dal;


namespace PrintControl.Business
{
    public class SerialNumberBLL : AbstractBLL
    {
        /// <summary>
        /// Created once and shared by all callers of these static methods.
        /// </summary>
        private static readonly ISerialNumberDAL SerialNumberDal = new SerialNumberDAL();
        private static readonly ICommonDal CommonDal = new CommonDal();

        public static void UpdateSerialNumber(SerialNumberEntity serialnumberEntity)
        {
            CommonDal.SaveEntity(serialnumberEntity);
        }

        public static void InsertSerialNumber(SerialNumberEntity serialnumberEntity)
        {
            CommonDal.InsertEntity(serialnumberEntity);
        }

        private static object objNo = new object();

        /// <summary>
        /// No rows gives "00001". Otherwise the first row's Num plus 1 is zero-padded to five
        /// digits: 42 becomes "00043". Values of 10000 and up are returned unpadded, so 99999
        /// becomes "100000".
        /// </summary>
        public static string GetMaxNoByGroupIDandYear(int groupID, string year,int isSecret)
        {
            lock (objNo) 
            { 
            string maxNo = string.Empty;
            //获取指定group,year下的编号
            var lstNo = SerialNumberDal.GetSerialNumberByGourpIDandYear(groupID, year, isSecret);
            if (lstNo.Count == 0)
            {
                maxNo = "00001";
            }
            else
            {
                // int.Parse throws if Num is not a plain integer.
                var no = int.Parse(lstNo.First().Num) + 1;
                if (no >= 10000)
                {
                    maxNo = no.ToString();
                }
                else
                {
                    maxNo = "00000" + no.ToString();
                    maxNo = maxNo.Substring(maxNo.Length - 5, 5);
                }
            }
            return maxNo;

            }
        }
    }
}
