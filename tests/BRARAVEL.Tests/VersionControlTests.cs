/*
 * Checks both version control copies, Api and Core. Inserting a project version with its module
 * list twice stores each module commit hash once, and listing returns modules with the newest
 * commit time first. The Core copy can also update a stored module by id. Hashes come from
 * StringId, so repeated runs on the same database do not meet earlier rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Version;
using Xunit;
using CoreVersion = BRARAVEL.Core.Version;

namespace BRARAVEL.Tests
{
    public class VersionControlTests
    {
        [Fact]
        public void SecondInsertAddsOnlyTheNewModules()
        {
            string known = CommonUtil.StringId(), added = CommonUtil.StringId();
            var control = VersionControl.Instance();
            // The minute offset gives the added module a later commit time than the known one.
            ModuleVersionEntity Module(string hash, int minutes) =>
                new ModuleVersionEntity { Name = "Api", CommitHash = hash, CommitTime = DateTime.Now.AddMinutes(minutes) };

            Assert.True(control.InsertProjectModuleVersionInfo(new ProjectVersionEntity { MainAssemblyVersion = "1.0", CommitTime = DateTime.Now },
                new List<ModuleVersionEntity> { Module(known, 1) }));
            Assert.True(control.InsertProjectModuleVersionInfo(new ProjectVersionEntity { MainAssemblyVersion = "1.1", CommitTime = DateTime.Now },
                new List<ModuleVersionEntity> { Module(known, 1), Module(added, 2) }));

            var modules = control.GetAllModuleVersionInfos();
            // known was sent with both inserts but is stored once.
            Assert.Single(modules, m => m.CommitHash == known);
            Assert.Single(modules, m => m.CommitHash == added);
            // Each adjacent pair has a non-increasing CommitTime, so the list is newest first.
            Assert.True(modules.Zip(modules.Skip(1), (a, b) => a.CommitTime >= b.CommitTime).All(x => x));
        }

        [Fact]
        public void CoreCopyAlsoSkipsRecordedModulesAndUpdates()
        {
            string known = CommonUtil.StringId();
            var control = CoreVersion.VersionControl.Instance();
            var module = new CoreVersion.Entity.ModuleVersionEntity { Name = "Core", CommitHash = known, CommitTime = DateTime.Now };
            var project = new CoreVersion.Entity.ProjectVersionEntity { MainAssemblyVersion = "2.0", CommitTime = DateTime.Now };

            Assert.True(control.InsertProjectModuleVersionInfo(project, new List<CoreVersion.Entity.ModuleVersionEntity> { module }));
            // Inserting the same project and module again still returns true and adds no second
            // module row.
            Assert.True(control.InsertProjectModuleVersionInfo(project, new List<CoreVersion.Entity.ModuleVersionEntity> { module }));
            var stored = control.GetAllModuleVersionInfos().Single(m => m.CommitHash == known);

            // The update names the stored row by its id and sets Branch, which the next read
            // shows.
            Assert.True(control.UpdateModuleVersionInfo(new CoreVersion.Entity.ModuleVersionEntity
                { Id = (int)stored.Id, Name = "Core", CommitHash = known, Branch = "main", CommitTime = stored.CommitTime }));
            Assert.Equal("main", control.GetAllModuleVersionInfos().Single(m => m.CommitHash == known).Branch);
        }
    }
}
