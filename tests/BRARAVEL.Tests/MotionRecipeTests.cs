/*
 * Registers hand-built MotionCacher and RecipeCacher objects in ObjectFactory and checks their
 * lookups and the condition helpers used with them. The motion cacher holds input X0.1, output
 * Y0.1 and axis X, numbered 3. The recipe cacher holds two parameters, two speed groups each with
 * a speed named Fast, and point P1. InitLoad is checked to fill the static fields of Params from
 * the recipe. MachineStatusControl is checked to call its callback when Status is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Api.Motion;
using BRARAVEL.Api.Motion.Model;
using BRARAVEL.Api.Recipe;
using BRARAVEL.Api.Recipe.Config;
using BRARAVEL.Api.Recipe.Model;
using BRARAVEL.Core.Motion;
using BRARAVEL.Core.Recipe;
using Xunit;

namespace BRARAVEL.Tests
{
    public class MotionRecipeTests
    {
        /// <summary>
        /// Its static fields share their names with recipe parameters, so InitLoad can fill them.
        /// </summary>
        private class Params : RecipeParamBase
        {
            public static double Pressure;
            public static int Count;
        }

        private static MotionCacher Motion()
        {
            var cacher = new MotionCacherDefault();
            cacher.MotionDiDevs.Add(new MotionIODev { MotionIOs = new List<MotionIO> { new MotionIO { Code = "X0.1", DevNo = 1, SiteNo = 10 }.Set8Bit() } });
            cacher.MotionDoDevs.Add(new MotionIODev { MotionIOs = new List<MotionIO> { new MotionIO { Code = "Y0.1" } } });
            cacher.MotionAxises.Add(new MotionAxis { Code = "X", AxisNo = 3, GearScale = 10000, DistanceR = 5, InRange = 0.05, AxisSts = new MotionAxisStatus() });
            ObjectFactory.Register<MotionCacher>(cacher);
            return cacher;
        }

        [Fact]
        public void IoAndAxisConditionsMatchTheCachedStates()
        {
            var cacher = Motion();
            // The input value and the encoder count are set directly on the cached objects, and
            // the conditions below read them back.
            cacher.GetMotionDi("X0.1").Value = 1;
            cacher.GetMotionAxis(3).EncUnit = 20010;

            Assert.True(DioCnd.Match("X0.1", io => io.Value == 1));
            // Y0.1 has no value set, so "!= 1" holds and MatchAnd is true. MatchOr over its only
            // false condition gives false.
            Assert.True(Cnds.MatchAnd(new List<DioCnd> { DioCnd.Make("X0.1", io => io.Value == 1), DioCnd.Make("Y0.1", io => io.Value != 1) }));
            Assert.False(Cnds.MatchOr(new List<DioCnd> { DioCnd.Make("Y0.1", io => io.Value == 1) }));
            // The test expects encoder count 20010 to be in range of position 10 but not of 9.9.
            Assert.True(AxisCnd.Make("X", axis => axis.IsEncInRange(10)).Match());
            Assert.False(Cnds.MatchAnd(new List<AxisCnd> { AxisCnd.Make("X", axis => axis.IsEncInRange(9.9)) }));

            Assert.Equal(26, cacher.GetMotionDio("X0.1").DioNo);
            Assert.Equal(2000, cacher.GetMotionAxis("X").DistanceUnit);
            Assert.Null(cacher.GetMotionDio("Z9"));
            // For an unknown code, Make gives a null DataModel rather than throwing.
            Assert.Null(DioCnd.Make("Z9").DataModel);
        }

        /// <summary>
        /// currentUsed defaults to 1, which marks group 2 as the group in use. Passing 0 leaves no
        /// group in use.
        /// </summary>
        private static RecipeCacher Recipe(int currentUsed = 1)
        {
            var point = new RecipePoint { Code = "P1" };
            point.RecipePointPositions.Add(new RecipePointPosition { Position = 12.5 });
            var cacher = new RecipeCacherDefault
            {
                RecipeProfile = new RecipeProfile
                {
                    RecipeBaseModParams = new ObservableCollection<RecipeParam> { new RecipeParam { Code = "Pressure", Value = "1.5" } },
                    RecipeBaseValueParams = new ObservableCollection<RecipeParam> { new RecipeParam { Code = "Count", Value = "4" } },
                    RecipeAdvModParams = new ObservableCollection<RecipeParam>(),
                    RecipeAdvValueParams = new ObservableCollection<RecipeParam> { new RecipeParam { Code = "Unused", Value = "x" } },
                    RecipeSpeedGroups = new ObservableCollection<RecipeSpeedGroup> { new RecipeSpeedGroup { Id = 1 }, new RecipeSpeedGroup { Id = 2, CurrentUsed = currentUsed } },
                    RecipeSpeeds = new ObservableCollection<RecipeSpeed> { new RecipeSpeed { Code = "Fast", GroupId = 1, Vel = 10 }, new RecipeSpeed { Code = "Fast", GroupId = 2, Vel = 20 } },
                    RecipePoints = new ObservableCollection<RecipePoint> { point }
                }
            };
            ObjectFactory.Register<RecipeCacher>(cacher);
            return cacher;
        }

        [Fact]
        public void RecipeLookupsAndParametersPushedIntoStaticFields()
        {
            var cacher = Recipe();

            Assert.Equal(4, cacher.GetRecipeParamValue<int>("Count"));
            // Both groups hold a speed named Fast. The one in group 2, the group in use, is
            // returned with Vel 20, and GetRecipeSpeeds returns only that group's single speed.
            Assert.Equal(20, cacher.GetRecipeSpeed("Fast").Vel);
            Assert.Single(cacher.GetRecipeSpeeds());
            Assert.Equal(12.5, cacher.GetRecipePointVal("P1"));
            // P1 has one position, so index 3 gives 0 instead of throwing.
            Assert.Equal(0, cacher.GetRecipePointVal("P1", 3));

            // InitLoad converts "1.5" and "4" into the double and int fields of the same names and
            // stores the applied text in LastValue. Unused has no matching field, so its LastValue
            // stays null.
            new Params().InitLoad();
            Assert.Equal(1.5, Params.Pressure);
            Assert.Equal(4, Params.Count);
            Assert.Equal("1.5", cacher.GetRecipeParam("Pressure").LastValue);
            Assert.Null(cacher.GetRecipeParam("Unused").LastValue);
        }

        [Fact]
        public void UnknownCodesAndNoSpeedGroupInUse()
        {
            var cacher = Recipe(currentUsed: 0);

            Assert.Null(cacher.GetRecipeParam("Nope"));
            Assert.Null(cacher.GetRecipePoint("Nope"));
            // The lookups that return a value throw ArgumentException for unknown codes, while
            // GetRecipeParam and GetRecipePoint return null. With no group in use, GetRecipeSpeeds
            // also throws.
            Assert.Throws<ArgumentException>(() => cacher.GetRecipeParamValue<int>("Nope"));
            Assert.Throws<ArgumentException>(() => cacher.GetRecipePointVal("Nope"));
            Assert.Throws<ArgumentException>(() => cacher.GetRecipeSpeeds());
        }

        [Fact]
        public void MachineStatusCallsItsCallbackOnAChange()
        {
            var control = MachineStatusControl.Instance();
            int calls = 0;
            control.RaiseStatusAction = () => calls++;

            // Setting Status is expected to call RaiseStatusAction exactly once.
            control.Status = 3;

            Assert.Equal(1, calls);
        }
    }
}
