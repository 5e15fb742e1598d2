using System;
using System.Collections.ObjectModel;
using System.Linq;
using BRARAVEL.Api.Client.Access;
using BRARAVEL.Api.Client.Model;
using BRARAVEL.Api.Common.DB;
using SqlSugar;

namespace BRARAVEL.Core.Client;

/// <summary>
/// Keeps the roles of the config database (rows written by the machine's configuration) and the
/// role that is logged in. A binding's access code is granted when it names the logged-in role's
/// code; the device status adds no rule.
/// </summary>
public class ClientRoleAccesserDefault : IClientRoleAccesser
{
    private readonly SqlSugarClient dbClient = SqlSugarTool.GetConfigDB();

    public ClientRoleAccesserDefault()
    {
        dbClient.CodeFirst.InitTables<ClientRole>();
    }

    public ClientRole UserRole { get; set; }
    public int AccessToken { get; set; }
    public ObservableCollection<ClientRole> ClientRoles { get; set; } = new();
    public event Action LoadRoleEvent;

    public bool Login(string roleCode, string password, Action action = null)
    {
        if (!CheckPassword(roleCode, password))
            return false;
        UserRole = Find(roleCode);
        action?.Invoke();
        return true;
    }

    public void Logout(Action action = null)
    {
        UserRole = null;
        action?.Invoke();
    }

    public bool CheckPassword(string roleCode, string password, Action action = null)
    {
        bool matched = Find(roleCode)?.Password == password;
        if (matched)
            action?.Invoke();
        return matched;
    }

    /// <summary>
    /// The new password is saved only when the old one matches.
    /// </summary>
    public void ChangePassword(string roleCode, string password, string newpwd)
    {
        if (!CheckPassword(roleCode, password))
            return;
        var role = Find(roleCode);
        role.Password = newpwd;
        dbClient.Updateable(role).ExecuteCommand();
    }

    public bool HasAccess(string accessCode) => UserRole != null && UserRole.Code == accessCode;

    public bool HasAccess(string accessCode, byte deviceStatus) => HasAccess(accessCode);

    public ClientRole LoadRole(string roleCode = null, Action action = null)
    {
        ClientRoles = new ObservableCollection<ClientRole>(dbClient.Queryable<ClientRole>().ToList());
        action?.Invoke();
        LoadRoleEvent?.Invoke();
        return Find(roleCode);
    }

    public void UnloadRole(Action action = null)
    {
        ClientRoles.Clear();
        action?.Invoke();
    }

    private ClientRole Find(string roleCode) => ClientRoles.FirstOrDefault(r => r.Code == roleCode);
}
