/*
 * Master page for the user entrance. It sends visitors without a LoginUser session value back to
 * the site root, then shows the user's name, quota and print totals. Page_Load takes the page
 * title from the session's ProductInfo and shows the change-password link except for
 * domain-account logins under domain authentication. It shows the printing-job cell only for
 * card-enabled registrations. InitUserInfo resolves the quota configuration from the user first,
 * then from the group chain.
 */
using System;

using PrintControl.Web.Common;
using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Web.UserEntrance
{
    public partial class UserSite : System.Web.UI.MasterPage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // Redirect ends the request, so Page_Load never runs without a logged-in user.
            // Page_Load also expects ProductInfo and LoginByDomainAccount to be in the session.
            if (Session["LoginUser"] == null)
            {
                Response.Redirect("../Default.aspx");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string userName = lblUserName.Text = Session["LoginUser"].ToString();
            ProductInfo pinfo = Session["ProductInfo"] as ProductInfo;
            Page.Title = pinfo.PageTitle;

            // The link is hidden only for a domain-account login while domain authentication is
            // configured; every other case shows it.
            bool LoginByDomainAccount = (bool)Session["LoginByDomainAccount"];
            if (OptionBLL.IsDomainAuth())
            {
                //配置了域验证
                if (LoginByDomainAccount)//AD域用户登录
                {
                    hylChangePassword.Visible = false;
                }
                else //本地用户登录
                {
                    hylChangePassword.Visible = true;
                }
            }
            else//未配置域验证
            {
                hylChangePassword.Visible = true;
            }
            InitUserInfo(userName);

            RegInfo reginfo = pinfo.RegInfo;
            divPrintingJob.Visible = (reginfo.IsCard == "Y") ? true : false;
        }

        /// <summary>
        /// 初始化当前用户信息
        /// </summary>
        /// <param name="userName">User_name</param>
        private void InitUserInfo(string userName)
        {
            UsersEntity currUserEntity = UsersBLL.GetUserByName(userName);
            ConfigQuotaEntity currQuotaEntity = ConfigsBLL.GetConfigQuotaByConfigID(currUserEntity.ConfigID);
            if (currQuotaEntity == null) // 拿组的配置
            {
                // Starting at the user's group, each group's Uda01 is taken as its parent's ID and
                // followed while ConfigID is 0. If a parent cannot be found, config ID 2 is used.
                // Example: the user's group has ConfigID 0 and its parent 5 has ConfigID 7, so
                // quota config 7 is used.
                GroupsEntity currGroupEntity = GroupsBLL.GetGroupByID(currUserEntity.GroupID);
                string parentGroupID = currGroupEntity.Uda01;
                int configIDOfCurrGroup = currGroupEntity.ConfigID;
                while (configIDOfCurrGroup == 0)
                {
                    GroupsEntity g = GroupsBLL.GetGroupByID(System.Convert.ToInt32(parentGroupID));
                    if (g != null)
                    {
                        configIDOfCurrGroup = g.ConfigID;
                        parentGroupID = g.Uda01;
                    }
                    else
                    {
                        configIDOfCurrGroup = 2;
                        break;
                    }
                }
                currQuotaEntity = ConfigsBLL.GetConfigQuotaByConfigID(configIDOfCurrGroup);
            }
            // Balance is the user's CurrentQuota, and the quota value comes from the resolved
            // config. The cycle text is looked up by QuotaType, and the total cost is shown with
            // three decimals.
            ltBalance.Text = WebUtility.GetCurrency() + currUserEntity.CurrentQuota.ToString();
            ltQuota.Text = WebUtility.GetCurrency() + currQuotaEntity.QuotaValue.ToString();
            ltQuotaType.Text = Resources.Control.ResourceManager.GetString("PropQuota_QuotaCycle_" + currQuotaEntity.QuotaType.ToString());
            ltTotalJobs.Text = System.Convert.ToInt32(currUserEntity.TotalJobs).ToString();
            ltTotalPages.Text = System.Convert.ToInt32(currUserEntity.TotalPages).ToString();
            ltTotalCost.Text = WebUtility.GetCurrency() + currUserEntity.TotalCost.ToString("F3");
        }
    }
}
