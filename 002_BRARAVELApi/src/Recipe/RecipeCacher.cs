/*
 * Abstract in-memory cache of the current recipe. RecipeProfile holds the active profile, and the
 * concrete getters forward to its collections, so it must be set before any of them run.
 * GetRecipeParams picks one of the four parameter lists from two flags, GetRecipeSpeeds narrows
 * the speeds to one group, and lookups by code are left to subclasses.
 */
using System;
using System.Linq;
using BRARAVEL.Api.Recipe.Config;
using BRARAVEL.Api.Recipe.Model;
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Recipe
{
    /// <summary>
    /// 配方缓存api
    /// </summary>
    public abstract class RecipeCacher
    {
        public RecipeProfile RecipeProfile { get; set; }


        public abstract RecipeParam GetRecipeParam(string paramCode);
        /// <summary>
        /// Maps isAdv and isMod as follows: 0,0 gives base value params, 0,1 base mod, 1,0 advanced
        /// value and 1,1 advanced mod; any other pair, such as 2,0, returns null.
        /// </summary>
        public ObservableCollection<RecipeParam> GetRecipeParams(short isAdv, short isMod)
        {
            if (isAdv == 0 && isMod == 0)
            {
                return GetRecipeBaseValueParams();
            }
            else if (isAdv == 0 && isMod == 1)
            {
                return GetRecipeBaseModParams();
            }
            else if (isAdv == 1 && isMod == 0)
            {
                return GetRecipeAdvValueParams();
            }
            else if (isAdv == 1 && isMod == 1)
            {
                return GetRecipeAdvModParams();
            }
            else
                return null;
        }
        public ObservableCollection<RecipeProfile> RecipeProfiles { get; set;}
        public ObservableCollection<RecipeOffset> RecipeOffsets { get; set;}

        public abstract T GetRecipeParamValue<T>(string paramCode);
        public ObservableCollection<RecipeParam> GetRecipeBaseModParams() => RecipeProfile.RecipeBaseModParams;
        public ObservableCollection<RecipeParam> GetRecipeBaseValueParams() => RecipeProfile.RecipeBaseValueParams;
        public ObservableCollection<RecipeParam> GetRecipeAdvModParams() => RecipeProfile.RecipeAdvModParams;
        public ObservableCollection<RecipeParam> GetRecipeAdvValueParams() => RecipeProfile.RecipeAdvValueParams;

        public ObservableCollection<RecipeSpeed> GetRecipeSpeeds()
        {
            ObservableCollection<RecipeSpeed> speeds = new ObservableCollection<RecipeSpeed>();
            // Uses the first speed group whose CurrentUsed is 1 and throws ArgumentException if
            // there is none. With group 1 unused and group 2 in use, the result holds the speeds
            // whose GroupId is 2.
            RecipeSpeedGroup group = GetRecipeSpeedGroups().FirstOrDefault((t)=>t.CurrentUsed == 1);
            if (group == null)
                throw new ArgumentException("Cannot Get Speed Group[CurrentUsed]");
            speeds = GetRecipeSpeeds(group);
            return speeds;
        }


        public ObservableCollection<RecipePointGroup> GetRecipePointGroups() => RecipeProfile.RecipePointGroups;
        public ObservableCollection<RecipeSpeedGroup> GetRecipeSpeedGroups() => RecipeProfile.RecipeSpeedGroups;

        public ObservableCollection<RecipePoint> GetRecipePoints() => RecipeProfile.RecipePoints;
        /// <summary>
        /// 根据组ID获得速度值
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public ObservableCollection<RecipeSpeed> GetRecipeSpeeds(RecipeSpeedGroup group)
        {
            // Builds a new collection from the filtered RecipeSpeeds, so adding or removing items
            // in it leaves the profile unchanged, while the RecipeSpeed objects are the same
            // instances; no match gives an empty collection.
            ObservableCollection<RecipeSpeed> speed = new ObservableCollection<RecipeSpeed>(RecipeProfile.RecipeSpeeds.Where((model)=> { return model.GroupId == group.Id; }));
            if (speed == null) throw new ArgumentException("Cannot Get Speed Group[" + group.Name + "]");
            return speed;
        }
        /// <summary>
        /// 根据速度码获得速度值
        /// </summary>
        /// <param name="speedCode"></param>
        /// <returns></returns>
        public abstract RecipeSpeed GetRecipeSpeed(string speedCode);

        public abstract RecipePoint GetRecipePoint(string code);

        public abstract double GetRecipePointVal(string code, int index = 0);
        public abstract double GetRecipePointVal(RecipePoint recipePoint, int index = 0);


    }
}
