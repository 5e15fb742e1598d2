/*
 * Abstract persistence contract for recipe data. For profiles, parameters, point groups, points,
 * speeds, speed groups and offsets it declares query, insert and delete methods, and for most of
 * them a save method, all exchanging ObservableCollection batches. Implementations decide how the
 * optional id arguments, which default to -1, select rows. RecipeProfile bundles most of these
 * collections, and RecipeCacher reads them from it.
 */
using BRARAVEL.Api.Recipe.Model;
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Recipe.Config
{
    /// <summary>
    /// 配方接口
    /// </summary>
    public abstract class RecipeConfigStore
    {
        #region 配方信息相关
        public abstract ObservableCollection<RecipeProfile> QueryRecipeProfiles();
        public abstract RecipeProfile GetUsingRecipeProfile();

        /// <summary>
        /// Save, insert and delete take whole collections, so a caller wraps even a single profile
        /// in an ObservableCollection.
        /// </summary>
        public abstract void SaveRecipeProfile(ObservableCollection<RecipeProfile> profiles);
        public abstract void InsertRecipeProfile(ObservableCollection<RecipeProfile> profiles);
        public abstract void DeleteRecipeProfile(ObservableCollection<RecipeProfile> profiles);
        #endregion

        #region 配方滑块属性
        /*******************************配方滑块属性*****************************************/
        public abstract ObservableCollection<RecipeParam> QueryRecipeParams(short isPrivate = 0, short isSwtich = 0, long recipeId = -1);

        /// <summary>
        /// Unlike SaveRecipeProfile, the save methods for parameters, points, speeds and speed
        /// groups also take a recipeId defaulting to -1; how that value is applied is up to the
        /// implementation.
        /// </summary>
        public abstract void SaveRecipeParams(ObservableCollection<RecipeParam> recipeParams, long recipeId = -1);

        public abstract void InsertRecipeParams(ObservableCollection<RecipeParam> recipeParams);
        public abstract void DeleteRecipeParams(ObservableCollection<RecipeParam> recipeParams);

        #endregion

        #region 配方轨迹模块

        /**********************************配方轨迹属性********************************************/
        public abstract ObservableCollection<RecipePointGroup> QueryRecipePointGroups(long recipeId = -1);

        /// <summary>
        /// Point groups have no save method in this contract, so they are changed only by inserting
        /// or deleting whole groups.
        /// </summary>
        public abstract void InsertRecipePointGroups(ObservableCollection<RecipePointGroup> recipePointGroups);
        public abstract void DeleteRecipePointGroups(ObservableCollection<RecipePointGroup> recipePointGroups);


        /***********************************配方点位信息*************************************/
        public abstract ObservableCollection<RecipePoint> QueryRecipePoints(long recipeId = -1);

        public abstract void SaveRecipePoints(ObservableCollection<RecipePoint> recipePoints, long recipeId = -1);
        public abstract void InsertRecipePoints(ObservableCollection<RecipePoint> recipePoints);


        public abstract void DeleteRecipePoints(ObservableCollection<RecipePoint> recipePoints);

        /*************************配方速度信息************************************/
        public abstract ObservableCollection<RecipeSpeed> QueryRecipeSpeeds(long recipeId = -1);

        public abstract void SaveRecipeSpeeds(ObservableCollection<RecipeSpeed> recipeSpeeds, long recipeId = -1);


        public abstract void InsertRecipeSpeeds(ObservableCollection<RecipeSpeed> recipeSpeeds);
        public abstract void DeleteRecipeSpeeds(ObservableCollection<RecipeSpeed> recipeSpeeds);

        /***************配方速度组信息*******************/
        public abstract ObservableCollection<RecipeSpeedGroup> QueryRecipeSpeedGroups(long recipeId = -1);
        public abstract void SaveRecipeSpeedGroups(ObservableCollection<RecipeSpeedGroup> recipeSpeedGroups, long recipeId = -1);
        public abstract void InsertRecipeSpeedGroups(ObservableCollection<RecipeSpeedGroup> recipeSpeedGroups);
        public abstract void DeleteRecipeSpeedGroups(ObservableCollection<RecipeSpeedGroup> recipeSpeedGroups);
        #endregion
        #region 生成物料信息
        /// <summary>
        /// Offsets are queried by a targetId and a sourceId, both defaulting to -1, rather than by
        /// the single recipe id the other query methods take.
        /// </summary>
        public abstract ObservableCollection<RecipeOffset> QueryRecipeOffsets(long targetId=-1, long sourceId=-1);
        public abstract void SaveRecipeOffsets(ObservableCollection<RecipeOffset> recipeOffsets);
        public abstract void InsertRecipeOffsets(ObservableCollection<RecipeOffset> recipeOffsets);
        public abstract void DeleteRecipeOffsets(ObservableCollection<RecipeOffset> recipeOffsets);
            #endregion

    }
}
