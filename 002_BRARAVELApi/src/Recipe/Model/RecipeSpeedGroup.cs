/*
 * Plain data for a speed group, with no change notification; RecipeCacher.GetRecipeSpeeds uses the
 * first group whose CurrentUsed is 1 and gathers the speeds whose GroupId equals its Id.
 */
namespace BRARAVEL.Api.Recipe.Model
{
    public class RecipeSpeedGroup
    {
        public long Id { get; set; }
        public long RecipeId { get; set; }

        public string Name { get; set; }
        public int CurrentUsed { get; set; }
        /// <summary>
        /// String类型，速度组所用到的运动模块编码，使用回车分隔
        /// </summary>
        public string Catalog { get; set; }

        /// <summary>
        /// 文本类型，编辑速度值
        /// </summary>
        public string Code { get; set; }
    }
}
