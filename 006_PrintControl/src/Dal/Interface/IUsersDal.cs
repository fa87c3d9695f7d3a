/*
 * Declares user lookups by name, full name, card id, MFP login id, PIN, card-reader IP, group or
 * config, plus a count and full and filtered lists.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for users; implemented by UsersDal.
    /// </summary>
    public interface IUsersDal
    {
        /// <summary>
        /// The only member here with neither parameters nor a return value.
        /// </summary>
        void EmptyMfpid();
        List<UsersEntity> GetUsersByCardReaderIp(string cardReaderIp);
        List<UsersEntity> GetUsersByGroupID(int groupID);
        List<UsersEntity> GetUsersByConfigID(int configID);
        UsersEntity GetUserByName(string name);
        UsersEntity GetUserByUserFullName(string userFullName);
        UsersEntity GetUserByCardID(string cardID);
        UsersEntity GetUserByMfpLoginID(string mfpLoginID);
        UsersEntity GetUserByMfpLoginIdUda04(string uda04);
        int GetUsersCount();
        List<UsersEntity> GetUsers();
        /// <summary>
        /// Returns a list, so one functionGuid may match several users despite the singular name.
        /// </summary>
        List<UsersEntity> GetUserByFunctionGuid(string functionGuid);
        List<UsersEntity> GetUsersByFilter(List<Param> filters, int topNum, string strFlag);
        UsersEntity GetUserByPIN(string pinCode);
    }
}
