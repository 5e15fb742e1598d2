/*
 * Bindable recipe point with a code, a name, a speed code and one RecipePointPosition per axis.
 * The fly-shot compensation array Fixset is pushed into each position's FixsetVal by index, and
 * ClearFixset zeroes both sides. PositionVal reads a raw position by index, and Clone builds a
 * copy with its own position objects.
 */
using System;
using Prism.Mvvm;
using BRARAVEL.Api.Motion.Model;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Recipe.Config;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Recipe.Model
{
    /// <summary>
    /// 配方点位信息类
    /// </summary>
    public class RecipePoint : BindableBase,ICloneable
    {
        public long Id { get; set; }
        public long RecipeId { get; set; }
        public long GroupId { get; set; }
        public String Positions { get; set; }

        private string _code;
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Built on each read and never notified; Code "P1" with Name "Home" gives "[P1]: Home".
        /// </summary>
        public string SerialName => "[" + Code + "]: " + Name;

        private string speedCode;
        public string SpeedCode { get =>speedCode; set { speedCode = value;RaisePropertyChanged("SpeedCode"); } }
        private bool syncArrival;
        public bool SyncArrival { get=>syncArrival;set { syncArrival = value; } }
        

        /// <summary>
        /// 飞拍补偿位置
        /// </summary>
        private double[] fixset;
        /// <summary>
        /// Assigning copies element i into RecipePointPositions[i].FixsetVal. The array must not be
        /// null, and an array longer than the position list makes the indexer throw. The positions
        /// are synced only at assignment, so later edits to the array do not reach them.
        /// </summary>
        public double[] Fixset
        {
            get { return fixset; }
            set
            {
                fixset = value;
                for (int i = 0; i < fixset.Length; i++)
                {
                    if (RecipePointPositions != null && RecipePointPositions[i] != null)
                    {
                        RecipePointPositions[i].FixsetVal = fixset[i];
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes the array in place and each position's FixsetVal separately, because the two are
        /// linked only when Fixset is assigned.
        /// </summary>
        public void ClearFixset()
        {
            if (fixset != null)
            {
                for (int i = 0; i < fixset.Length; i++)
                {
                    fixset[i] = 0;
                }
            }
            if (RecipePointPositions != null)
            {
                foreach(var model in RecipePointPositions)
                {
                    model.FixsetVal = 0;
                }
            }
        }
        public Func<RecipePoint, Boolean> SafeChecker { get; set; }

        private ObservableCollection<RecipePointPosition> _recipePointPositions=new ObservableCollection<RecipePointPosition>();
        public ObservableCollection<RecipePointPosition> RecipePointPositions
        {
            get => _recipePointPositions; 
            set => _recipePointPositions=value;
        }

        /// <summary>
        /// Returns the raw Position, without Offset or FixsetVal, and returns 0 for an out-of-range
        /// index; with three positions, an index of 3 or -1 gives 0.
        /// </summary>
        public Double PositionVal(int index = 0)
        {
            if (index < 0 || index > RecipePointPositions.Count - 1) return 0;
            return RecipePointPositions[index].Position;
        }

        /// <summary>
        /// Copies only Code, Name and a clone of each position; Id, RecipeId, GroupId, Positions,
        /// SpeedCode, SyncArrival, Fixset and SafeChecker keep their defaults.
        /// </summary>
        public object Clone()
        {
            RecipePoint recipePoint = new RecipePoint
            {
                Code = this.Code,
                Name = this.Name
            };
            recipePoint.RecipePointPositions = new ObservableCollection<RecipePointPosition>();
            foreach(RecipePointPosition recipePointPosition in this.RecipePointPositions)
            {
                recipePoint.RecipePointPositions.Add((RecipePointPosition)recipePointPosition.Clone());
            }
            return recipePoint;
        }
    }
}
