using System;
using System.Linq;
using BRARAVEL.Api.Recipe;
using BRARAVEL.Api.Recipe.Config;
using BRARAVEL.Api.Recipe.Model;

namespace BRARAVEL.Core.Recipe;

/// <summary>
/// Looks recipe data up by code in the current RecipeProfile: parameters in its four lists,
/// speeds in the speed group in use, points and their positions. An unknown parameter or point
/// code throws ArgumentException where a value is asked for.
/// </summary>
public class RecipeCacherDefault : RecipeCacher
{
    public override RecipeParam GetRecipeParam(string paramCode) =>
        new[] { RecipeProfile.RecipeBaseModParams, RecipeProfile.RecipeBaseValueParams, RecipeProfile.RecipeAdvModParams, RecipeProfile.RecipeAdvValueParams }
            .Where(list => list != null)
            .SelectMany(list => list)
            .FirstOrDefault(p => p.Code == paramCode);

    public override T GetRecipeParamValue<T>(string paramCode)
    {
        var recipeParam = GetRecipeParam(paramCode) ?? throw new ArgumentException("Cannot Get Param[" + paramCode + "]");
        return (T)Convert.ChangeType(recipeParam.Value, typeof(T));
    }

    public override RecipeSpeed GetRecipeSpeed(string speedCode) => GetRecipeSpeeds().FirstOrDefault(s => s.Code == speedCode);

    public override RecipePoint GetRecipePoint(string code) => RecipeProfile.RecipePoints.FirstOrDefault(p => p.Code == code);

    public override double GetRecipePointVal(string code, int index = 0) =>
        GetRecipePointVal(GetRecipePoint(code) ?? throw new ArgumentException("Cannot Get Point[" + code + "]"), index);

    public override double GetRecipePointVal(RecipePoint recipePoint, int index = 0) => recipePoint.PositionVal(index);
}
