/*
 * Creates, reads, changes and deletes user entries under the organizational unit ou=idgate in an
 * LDAP directory, covering their RoleBase, RoleBaseFlag, card and password attributes. Bind has to
 * run first, because it builds the root DirectoryEntry that every other method walks or searches,
 * and Close releases it. Most operations scan the root's children for that unit and then scan its
 * entries for one whose cn equals the user name. The SaveUser overloads choose between update and
 * add by first calling IsExistInAD, which searches by sAMAccountName. A user with no card is
 * stored with the literal string "null".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Data;
namespace PrintControl.Common
{
    /// <summary>
    /// by default using OpenLDAP, but it also works with Microsoft Active Directory
    /// </summary>
    public class OpenLDAPHelper
    {

        /// <summary>
        /// Root entry created by Bind and shared by every operation. It is null until Bind runs.
        /// </summary>
        DirectoryEntry directoryEntry;

        /// <summary>
        /// Sets a default port, bind account and base DN. Server has no default, so it must be
        /// assigned before Bind.
        /// </summary>
        public OpenLDAPHelper()
        {
            this.Port = "389";
            this.UserName = "cn=Manager,dc=corp,dc=example";
            this.Password = "<ldap-password>";

            this.BaseDN = "dc=corp,dc=example";
        }

        #region property

        public string Server
        {
            get;
            set;
        }

        public string Port
        {
            get;
            set;
        }

        public string BaseDN
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// this method MUST be called before Add,Update,Delete and Check
        /// </summary>
        public void Bind()
        {
            string adPath = "LDAP://" + this.Server + ":" + this.Port + "/" + this.BaseDN;


            // ServerBind tells ADSI that the path names a specific server. The bind credentials
            // are the current UserName and Password, so change them before this call.
            directoryEntry = new DirectoryEntry(adPath,
                this.UserName, this.Password,
                AuthenticationTypes.ServerBind);
        }

        /// <summary>
        /// Needs a prior Bind, since directoryEntry is otherwise null.
        /// </summary>
        public void Close()
        {
            directoryEntry.Close();
        }

        /// <summary>
        /// Creates the user under the first child whose schema class is organizationalUnit and
        /// whose lower-cased name is "ou=idgate". If no such unit exists, nothing is created.
        /// </summary>
        public void AddUser(string userName, string roleBase)
        {
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    // The new entry's RDN is built from the user name, and the same name fills the
                    // cn, sAMAccountName, displayName, sn and userPassword attributes below.
                    DirectoryEntry adUser = ou.Children.Add("cn=" + userName, "user");

                    adUser.Properties["objectClass"].Value = new string[] { "person", "IdGate", "inetOrgPerson" };

                    adUser.Properties["sAMAccountName"].Value = userName;

                    adUser.Properties["displayName"].Value = userName;
                    adUser.Properties["sn"].Value=userName;
                    adUser.Properties["cn"].Value = userName;
                    adUser.Properties["userPassword"].Value = userName;

                    // RoleBaseFlag starts equal to RoleBase. Later role changes move the previous
                    // RoleBase into it.
                    adUser.Properties["RoleBase"].Value = roleBase;
                    adUser.Properties["RoleBaseFlag"].Value = roleBase;
                    // Without a card the attribute still gets a value, the string "null". Other
                    // methods in this class compare against that string.
                    adUser.Properties["eBMUserCard"].Value = "null";
                    
                    adUser.CommitChanges();

                    adUser.Close();
                    ou.Close();

                    // Stops after the first matching unit, so a user is added once even if the
                    // directory had several such units.
                    break;
                }
                ou.Close();
            }
        }

        /// <summary>
        /// Same as the two-argument AddUser, but it also stores a card and an optional password. An
        /// empty userPwd falls back to the user name as the password.
        /// </summary>
        public void AddUser(string userName, string roleBase, string cardID, bool needChangeCardID = false, string userPwd="")
        {
            try
            {
                string realCardID;
                // Null or empty cardID becomes "null", so the conversion below is skipped and the
                // card attribute still gets a value.
                realCardID = string.IsNullOrEmpty(cardID) ? "null" : cardID;
                if (needChangeCardID && realCardID != "null")
                {
                    // The value is passed by ref, so Utility.DecimalToHex8 can replace realCardID
                    // before it is stored. This runs only when needChangeCardID is true.
                    Utility.DecimalToHex8(ref realCardID);
                }
                foreach (DirectoryEntry ou in directoryEntry.Children)
                {
                    if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                    {
                        DirectoryEntry adUser = ou.Children.Add("cn=" + userName, "user");

                        adUser.Properties["objectClass"].Value = new string[] { "person", "IdGate", "inetOrgPerson" };

                        adUser.Properties["sAMAccountName"].Value = userName;

                        adUser.Properties["displayName"].Value = userName;
                        adUser.Properties["sn"].Value = userName;
                        adUser.Properties["cn"].Value = userName;
                        if (!string.IsNullOrEmpty(userPwd))
                        {
                            adUser.Properties["userPassword"].Value = userPwd;
                        }
                        else
                        {
                            adUser.Properties["userPassword"].Value = userName;
                        }

                        adUser.Properties["RoleBase"].Value = roleBase;
                        adUser.Properties["RoleBaseFlag"].Value = roleBase;
                        adUser.Properties["eBMUserCard"].Value = realCardID;

                        adUser.CommitChanges();
                        adUser.Close();
                        ou.Close();
                        break;
                    }
                    ou.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets eBMUserCard on the entry whose cn exactly matches userName, case-sensitively. If
        /// the unit or user is absent, nothing changes.
        /// </summary>
        public void UpdateUserCard(string userName, string cardId)
        {
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            // An empty card is stored as "null", matching what AddUser writes.
                            if (cardId == "")
                                cardId = "null";

                            entry.Properties["eBMUserCard"].Value = cardId;
                            entry.CommitChanges();
                            entry.Close();
                            break;
                        }
                        entry.Close();
                    }
                    ou.Close();
                    break;
                }
                ou.Close();
            }
        }

        /// <summary>
        /// Removes the matching entry from the unit. Any exception, including a missing cn, is
        /// caught and ignored, so the caller cannot tell whether a deletion happened.
        /// </summary>
        public void DeleteUser(string userName)
        {
          
            try
            {

                foreach (DirectoryEntry ou in directoryEntry.Children)
                {
                    if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                    {
                        foreach (DirectoryEntry entry in ou.Children)
                        {
                            if (entry.Properties["cn"].Value.ToString() == userName)
                            {
                                // The removal is committed on the parent unit, not on the removed
                                // entry.
                                ou.Children.Remove(entry);
                                ou.CommitChanges();
                                entry.Close();
                                break;
                            }
                            entry.Close();
                        }
                        ou.Close();
                        break;
                    }
                    ou.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Takes no user name: it targets every entry inside the ou=idgate unit.
        /// </summary>
        public void DeleteUser()
        {
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {

                        ou.Children.Remove(entry);

                        ou.CommitChanges();
                        entry.Close();

                    }
                    ou.Close();
                    break;
                }
                ou.Close();
            }
        }

        /// <summary>
        /// Changes only RoleBase and keeps the previous role in RoleBaseFlag. For example, stored
        /// RoleBase "2" and new "3" give RoleBaseFlag "2" and RoleBase "3".
        /// </summary>
        public void UpdateUser(string userName, string roleBase)
        {
            
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            // When the role is unchanged, RoleBaseFlag keeps whatever it held
                            // before.
                            if (entry.Properties["RoleBase"].Value.ToString() != roleBase)
                            {
                                entry.Properties["RoleBaseFlag"].Value = entry.Properties["RoleBase"].Value;
                            }
                            entry.Properties["RoleBase"].Value = roleBase;
                            
                            entry.CommitChanges();
                            entry.Close();
                            break;
                        }
                        entry.Close();
                    }
                    ou.Close();
                    break;
                }
                ou.Close();
            }
        }

        /// <summary>
        /// Overwrites RoleBaseFlag directly and leaves RoleBase unchanged.
        /// </summary>
        public void UpdateUserRoleBaseFlag(string userName, string roleBaseFlag)
        {
            
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            entry.Properties["RoleBaseFlag"].Value = roleBaseFlag;
                            entry.CommitChanges();
                            entry.Close();
                            break;
                        }
                        entry.Close();
                    }
                    ou.Close();
                    break;
                }
                ou.Close();
            }
        }

        /// <summary>
        /// Returns the matching user's RoleBase as a string. It returns string.Empty when the unit
        /// or the user is not found.
        /// </summary>
        public string GetUserRoleBase(string userName)
        {
            
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            string roleBase = entry.Properties["RoleBase"].Value.ToString();
                            entry.Close();
                            ou.Close();
                            return roleBase;
                        }
                        entry.Close();
                    }
                    break;
                }
                ou.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Works like GetUserRoleBase but reads RoleBaseFlag, with the same string.Empty result
        /// when nothing matches.
        /// </summary>
        public string GetUserRoleBaseFlag(string userName)
        {
            
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            string roleBaseFlag = entry.Properties["RoleBaseFlag"].Value.ToString();
                            entry.Close();
                            ou.Close();
                            return roleBaseFlag;
                        }
                        entry.Close();
                    }
                    break;
                }
                ou.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the cn-based scans, this one uses a DirectorySearcher below the bound base DN and
        /// matches on sAMAccountName. AddUser sets both attributes to the user name.
        /// </summary>
        public bool IsExistInAD(string userName)
        {
            try
            {
                DirectorySearcher search = new DirectorySearcher(directoryEntry);
                // The name is escaped so that filter metacharacters match literally. For example,
                // "a*b" becomes "(SAMAccountName=a\2ab)".
                search.Filter = string.Format("(SAMAccountName={0})", EscapeLdapFilter(userName));
                search.PropertiesToLoad.Add("cn");
                SearchResult result = search.FindOne();
                search.Dispose();
                if (result == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
                // Any search failure reports false, so SaveUser then tries to add the user instead
                // of updating it.
                return false;
            }
        }

        /// <summary>
        /// Replaces backslash, asterisk, both parentheses and NUL with a backslash and their
        /// two-digit hex code. A null input is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilter(string value)
        {
            if (value == null)
                return value;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compares card, role and password against the stored values and commits only if at least
        /// one of them differs. Each compared attribute must be present on the entry, because its
        /// Value is read through ToString.
        /// </summary>
        public void UpdateUser(string userName, string roleBase, string cardID, string userPwd)
        {
            
            foreach (DirectoryEntry ou in directoryEntry.Children)
            {
                if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                {
                    foreach (DirectoryEntry entry in ou.Children)
                    {
                        if (entry.Properties["cn"].Value.ToString() == userName)
                        {
                            bool needUpdate = false;
                            // Maps an empty card to "null" so that it compares equal to an entry
                            // created without a card.
                            if (cardID == "") { cardID = "null"; }
                            string cardIDInAD = entry.Properties["eBMUserCard"].Value.ToString();
                            if (cardID != cardIDInAD)
                            {
                                entry.Properties["eBMUserCard"].Value = cardID;
                                needUpdate = true;
                            }
                            string roleBaseInAD = entry.Properties["RoleBase"].Value.ToString();
                            if (roleBase != roleBaseInAD)
                            {
                                // As in the two-argument UpdateUser, the old role goes to
                                // RoleBaseFlag before RoleBase is replaced.
                                entry.Properties["RoleBaseFlag"].Value = roleBaseInAD;
                                entry.Properties["RoleBase"].Value = roleBase;
                                needUpdate = true;
                            }
                            string pwdInAD = entry.Properties["userPassword"].Value.ToString();
                            // A null or empty userPwd leaves the stored password as it is.
                            if (!string.IsNullOrEmpty(userPwd) && !userPwd.Equals(pwdInAD))
                            {
                                entry.Properties["userPassword"].Value = userPwd;
                                needUpdate = true;
                            }
                            if (needUpdate)
                            {
                                entry.CommitChanges();
                            }
                            entry.Close();
                            break;
                        }
                        entry.Close();
                    }
                    ou.Close();
                    break;
                }
                ou.Close();
            }
           
        }

        /// <summary>
        /// Upserts one user. An empty card is normalised to "null" before either path, and any
        /// exception from the check, update or add is swallowed.
        /// </summary>
        public void SaveUser(string userName, string roleBase, string cardID, string userPwd)
        {
            try
            {
                if (this.IsExistInAD(userName))
                {
                    this.UpdateUser(userName, roleBase, string.IsNullOrEmpty(cardID)?"null":cardID, userPwd);
                }
                else
                {
                    this.AddUser(userName, roleBase, string.IsNullOrEmpty(cardID) ? "null" : cardID,false,userPwd);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Has no try/catch, so failures from UpdateUser or AddUser reach the caller. New users get
        /// the card "null" and a password equal to their name.
        /// </summary>
        public void SaveUser(string userName, string roleBase)
        {
                if (this.IsExistInAD(userName))
                {
                    this.UpdateUser(userName, roleBase);
                }
                else
                {
                    this.AddUser(userName, roleBase, "null");
                }

        }
        /// <summary>
        /// Passes straight to the DataTable overload of UpdateUser.
        /// </summary>
        public void SaveUser(DataTable dt, bool updateExistsUser)
        {
            this.UpdateUser(dt, updateExistsUser);
           
            
        }

        /// <summary>
        /// Bulk upsert from rows with UserName, RoleBase and CardID columns. It first indexes the
        /// unit's existing entries by cn, then updates matching rows and adds the others. Any
        /// exception, such as a missing column, ends the whole batch silently.
        /// </summary>
        public void UpdateUser(DataTable dt, bool updateExistsUser)
        {
            try
            {
                Hashtable h = new Hashtable();
               
                
                foreach (DirectoryEntry ou in directoryEntry.Children)
                {
                    if (ou.SchemaClassName == "organizationalUnit" && ou.Name.ToLower() == "ou=idgate")
                    {
                        foreach (DirectoryEntry entry in ou.Children)
                        {
                            // Hashtable.Add throws on a repeated cn, and that exception stops the
                            // batch through the outer catch.
                            h.Add(entry.Properties["cn"].Value.ToString(), entry);
                            entry.Close();
                        }
                        ou.Close();
                        break;
                    }
                    ou.Close();
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (h.ContainsKey(dt.Rows[i]["UserName"].ToString()))
                    {
                        bool needUpdate = false;
                        string cardid = string.IsNullOrEmpty(dt.Rows[i]["CardID"].ToString()) ? "null" : dt.Rows[i]["CardID"].ToString();
                       
                        DirectoryEntry entry = (DirectoryEntry)h[dt.Rows[i]["UserName"].ToString()];
                        // Cards of existing users change only when updateExistsUser is true. Role
                        // changes below are applied either way.
                        if (updateExistsUser && entry.Properties["eBMUserCard"].Value.ToString() != cardid)
                        {
                            needUpdate = true;
                            entry.Properties["eBMUserCard"].Value = cardid;
                            
                        }
                        string roleBase = entry.Properties["RoleBase"].Value.ToString();
                        
                        if (dt.Rows[i]["RoleBase"].ToString() != roleBase)
                        {
                            entry.Properties["RoleBaseFlag"].Value = roleBase;
                            entry.Properties["RoleBase"].Value = dt.Rows[i]["RoleBase"].ToString();
                            needUpdate = true;
                        }
                        if (needUpdate)
                        {
                            entry.CommitChanges();

                        }
                        
                        entry.Close();
                    }
                    else
                    {

                        // A row with no matching entry is created through AddUser, with an empty
                        // CardID stored as "null".
                        this.AddUser(dt.Rows[i]["UserName"].ToString(), dt.Rows[i]["RoleBase"].ToString(), string.IsNullOrEmpty(dt.Rows[i]["CardID"].ToString()) ? "null" : dt.Rows[i]["CardID"].ToString());
                    }
                }
                h.Clear();
            }
            catch
            { }
        }
    }
}
