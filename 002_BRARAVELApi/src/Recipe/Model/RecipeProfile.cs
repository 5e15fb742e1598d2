/*
 * Bindable recipe profile holding identity fields, usage flags and the collections that make up
 * one recipe: four parameter lists, speeds, speed groups, point groups and points. RecipeCacher
 * reads all of these through its RecipeProfile property, and RecipeParamBase.InitLoad walks the
 * four parameter lists.
 */
using System;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using BRARAVEL.Api.Recipe.Config;

namespace BRARAVEL.Api.Recipe.Model
{
    /// <summary>
    /// 配方信息
    /// </summary>
    public class RecipeProfile : BindableBase
    {
        private long _id;
        private string _code;
        private string _name;
        private string _productCode;
        private int _isUsing;
        private int _isTarget;
        private int _isSource;
        private string _note;
        private DateTime _createTime;
        private DateTime _updateTime;
        /// <summary>
        /// Id, Note, CreateTime and UpdateTime set their fields without raising a change
        /// notification; the other scalar properties do notify.
        /// </summary>
        public long Id { get => _id;
            set => _id = value; }

        public string Code
        {
            get => _code;
            set { _code = value;RaisePropertyChanged("Code");}
        }

        public string Name
        {
            get => _name;
            set { _name = value;RaisePropertyChanged("Name"); }
        }

        public string ProductCode
        {
            get => _productCode;
            set { _productCode = value; RaisePropertyChanged("ProductCode"); }
        }
        /// <summary>
        /// IsUsing, IsTarget and IsSource are int flags, and no code here limits them to 0 or 1.
        /// </summary>
        public int IsUsing
        {
            get => _isUsing;
            set { _isUsing = value; RaisePropertyChanged("IsUsing"); }
        }
        public int IsTarget
        {
            get => _isTarget;
            set { _isTarget = value; RaisePropertyChanged("IsTarget"); }
        }
        public int IsSource
        {
            get => _isSource;
            set { _isSource = value; RaisePropertyChanged("IsSource"); }
        }
        public string Note { get => _note;
            set => _note = value; }

        public DateTime CreateTime { get => _createTime;
            set => _createTime = value; }

        public DateTime UpdateTime { get => _updateTime;
            set => _updateTime = value; }

        /// <summary>
        /// These collections have no initializer and stay null until assigned, so a profile must be
        /// filled before RecipeCacher or InitLoad reads it. RecipeCacher.GetRecipeParams maps the
        /// four parameter lists as base or advanced crossed with value or mod.
        /// </summary>
        public ObservableCollection<RecipeParam> RecipeBaseModParams { get;set; }
        public ObservableCollection<RecipeParam> RecipeBaseValueParams { get;set; }
        public ObservableCollection<RecipeParam> RecipeAdvModParams { get;set; }
        public ObservableCollection<RecipeParam> RecipeAdvValueParams { get;set; }
        public ObservableCollection<RecipeSpeed> RecipeSpeeds { get;set; }
        public ObservableCollection<RecipePointGroup> RecipePointGroups { get;set; }
        public ObservableCollection<RecipeSpeedGroup> RecipeSpeedGroups { get;set; }
        public ObservableCollection<RecipePoint> RecipePoints { get;set; }

    }
}
