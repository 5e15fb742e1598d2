/*
 * Checks role login against the config database. Every ClientRole row is deleted first and only an
 * operator with password "1" and an engineer with "2" are inserted, so earlier data cannot change
 * the outcome. A wrong password is expected to fail without calling the login callback, while the
 * right one grants the engineer role. The single LoadRole call fires LoadRoleEvent once.
 */
using System.Collections.Generic;
using BRARAVEL.Api.Client.Model;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Core.Client;
using Xunit;

namespace BRARAVEL.Tests
{
    public class ClientRoleTests
    {
        [Fact]
        public void RoleLogsInWithItsPasswordAndHasOnlyItsOwnAccess()
        {
            var accesser = new ClientRoleAccesserDefault();
            var db = SqlSugarTool.GetConfigDB();
            db.Deleteable<ClientRole>().ExecuteCommand();
            db.Insertable(new List<ClientRole>
            {
                new ClientRole { Code = "operator", Name = "操作员", Password = "1" },
                new ClientRole { Code = "engineer", Name = "工程师", Password = "2" }
            }).ExecuteCommand();
            int loads = 0, logins = 0;
            accesser.LoadRoleEvent += () => loads++;

            Assert.Equal("工程师", accesser.LoadRole("engineer").Name);
            Assert.False(accesser.Login("engineer", "1", () => logins++));
            Assert.False(accesser.HasAccess("engineer"));
            Assert.True(accesser.Login("engineer", "2", () => logins++));
            Assert.True(accesser.HasAccess("engineer"));
            Assert.False(accesser.HasAccess("operator", 1));
            Assert.Equal((1, 1), (loads, logins));

            // The change that gives the wrong old password "1" is expected to have no effect. Only
            // the call with "2" takes, and a new accesser reading the database sees "3".
            accesser.ChangePassword("engineer", "1", "x");
            accesser.ChangePassword("engineer", "2", "3");
            Assert.Equal("3", new ClientRoleAccesserDefault().LoadRole("engineer").Password);
            accesser.Logout();
            Assert.False(accesser.HasAccess("engineer"));
        }
    }
}
