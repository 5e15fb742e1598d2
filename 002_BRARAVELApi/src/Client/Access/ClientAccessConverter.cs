/*
 * Turns a bound role name into a WPF Visibility: the converter asks the accessor resolved at
 * construction whether that role has access and shows the element only if it does.
 */
using System;
using BRARAVEL.Api.Core;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BRARAVEL.Api.Client.Access
{
    public class ClientAccessConverter : IMultiValueConverter
    {
        private readonly IClientRoleAccesser clientRoleAccesser;

        public ClientAccessConverter()
        {
            // Resolved once per converter instance from ObjectFactory under the "default" key.
            clientRoleAccesser = ObjectFactory.Resolve<IClientRoleAccesser>("default");
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // 检查第一个值是否是字符串类型，假设它代表角色名称
            if (values[0] is string roleName)
            {
                // 使用提供的角色名称查询角色是否有访问权限
                return clientRoleAccesser.HasAccess(roleName) ? Visibility.Visible : Visibility.Collapsed;
            }
            // Anything other than a string in the first slot, including null, hides the element.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Binding is one-way only; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
