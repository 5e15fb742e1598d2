/*
 * Stores a user role as a row in a role table through SqlSugar, with Code as the primary key.
 * Every property raises change notification through Prism's SetProperty, so bound views update.
 */
using Prism.Mvvm;
using SqlSugar;

namespace BRARAVEL.Api.Client.Model
{
    /// <summary>
    /// 用户角色：角色代码、名称与密码，保存在配置库
    /// </summary>
    [SugarTable("BRARAVEL_CLIENT_ROLE")]
    public class ClientRole : BindableBase
    {
        private string _code;
        private string _name;
        private string _password;

        [SugarColumn(IsPrimaryKey = true)]
        public string Code { get => _code; set => SetProperty(ref _code, value); }

        public string Name { get => _name; set => SetProperty(ref _name, value); }

        public string Password { get => _password; set => SetProperty(ref _password, value); }
    }
}
