/*
 * Applies recipe parameters to the public static fields of a subclass by reflection. The cacher is
 * resolved by the key "default" when an instance is built, and InitLoad then walks the current
 * profile's four parameter collections, passing each item to SetParameter.
 */
using System;
using System.Reflection;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Recipe;

namespace BRARAVEL.Api.Recipe.Config
{
    public abstract class RecipeParamBase
    {
        protected readonly RecipeCacher recipeCacher = ObjectFactory.Resolve<RecipeCacher>("default");
        public void InitLoad()
        {
            // The order is BaseMod, BaseValue, AdvMod, AdvValue, so if one code appears in several
            // lists, the value applied last stays in the field.
            foreach (var recipeParam in recipeCacher.RecipeProfile.RecipeBaseModParams)
            {
                SetParameter(recipeParam);
            }
            foreach (var recipeParam in recipeCacher.RecipeProfile.RecipeBaseValueParams)
            {
                SetParameter(recipeParam);
            }
            foreach (var recipeParam in recipeCacher.RecipeProfile.RecipeAdvModParams)
            {
                SetParameter(recipeParam);
            }
            foreach (var recipeParam in recipeCacher.RecipeProfile.RecipeAdvValueParams)
            {
                SetParameter(recipeParam);
            }
        }

        public void SetParameter(RecipeParam recipeParam)
        {
            // Without FlattenHierarchy, GetField finds only static fields declared on the concrete
            // type itself, not on its base classes; because the fields are static, every instance
            // shares them.
            FieldInfo fieldInfo = GetType().GetField(recipeParam.Code, BindingFlags.Public | BindingFlags.Static);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(null, Convert.ChangeType(recipeParam.Value, fieldInfo.FieldType));
                recipeParam.LastValue = recipeParam.Value;
            }
        }
    }
}
