/*
 * Bindable record of one generated offset entry. It links a recipe to a source recipe by id and
 * code, and holds per-axis differences in RecipeOffsetPositions, a list that starts empty rather
 * than null.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Recipe.Model
{
    /// <summary>
    /// 配方生成偏移量项
    /// </summary>
    public class RecipeOffset : BindableBase
    {
        public long Id { get; set; }
        public long RecipeId { get; set; }
        public string RecipeCode { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }


        /// <summary>
        /// 来源配方ID
        /// </summary>
        public long SourceId { get; set; }
        /// <summary>
        /// 来源配方编码
        /// </summary>
        public string SourceCode { get; set; }

        /// <summary>
        /// 0未应用偏移量，1已应用偏移量
        /// </summary>
        private int _merged;
        /// <summary>
        /// Only Merged raises a change notification, so views bound to the other properties do not
        /// refresh when those change.
        /// </summary>
        public int Merged { get { return _merged; } 
            set { _merged = value; RaisePropertyChanged("Merged"); } }
        public ObservableCollection<RecipeOffsetPosition> RecipeOffsetPositions {get;set;} =new ObservableCollection<RecipeOffsetPosition>();
    }
}
