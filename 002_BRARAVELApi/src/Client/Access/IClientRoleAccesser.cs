/*
 * Declares the client login and role contract: the signed-in role, a numeric access token and the
 * role list, plus login, logout, password and access checks. LoadRole pairs with the LoadRoleEvent
 * event and UnloadRole, and most calls take an optional callback.
 */
using BRARAVEL.Api.Client.Model;
using System;
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Client.Access
{
    public interface IClientRoleAccesser
    {
        ClientRole UserRole { get; set; }
        int AccessToken { get; set; }
        ObservableCollection<ClientRole> ClientRoles { get; set; }
        bool Login(string roleCode, string password, Action action = null);
        void Logout(Action action = null);
        bool CheckPassword(string roleCode, string password, Action action = null);
        void ChangePassword(string roleCode, string password, string newpwd);
        bool HasAccess(string accessCode);
        /// <summary>
        /// Overload that also takes a device status byte along with the access code.
        /// </summary>
        bool HasAccess(string accessCode, byte deviceStatus);
        ClientRole LoadRole(string roleCode = null, Action action = null);
        event Action LoadRoleEvent;
        void UnloadRole(Action action = null);
    }
}
