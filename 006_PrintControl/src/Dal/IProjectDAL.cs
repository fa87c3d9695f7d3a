/*
 * Declares data access for projects keyed by string ID and for their user links. Projects can be
 * listed, looked up by ID or name, inserted, updated and deleted.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IProjectDAL
    {
        List<ProjectInfoEntity> GetProject();
        ProjectInfoEntity GetProjectByID(string projectID);
        ProjectInfoEntity GetProjectByName(string peojectName);
        void InsertProject(ProjectInfoEntity projectInfoEntity);
        void UpdateProject(ProjectInfoEntity projectInfoEntity);
        void DeleteProject(string projectId);

        List<ProjectUsersEntity> GetProjectUser();
        /// <summary>
        /// User links can only be added or removed, not updated.
        /// </summary>
        void InsertProjectUser(ProjectUsersEntity projectUsersEntity);
        void DeleteProjectUser(string projectUserID);
    }
}
