/*
 * Abstract hook that loads a recipe profile, with an optional id defaulting to -1.
 */
using BRARAVEL.Api.Recipe;
using BRARAVEL.Api.Core;

namespace BRARAVEL.Api.Recipe.Config
{
    public abstract class RecipeConfigManager
    {
        public abstract void LoadRecipeProfile(int recipeId = -1);



    }
}
