/*
 * Bindable group of recipe points together with the motion axes they use. AxisSerials and PointNum
 * are computed on each read from MotionAxises and RecipePoints, which both start empty, and
 * neither raises a change notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prism.Ioc;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using BRARAVEL.Api.Motion.Model;

namespace BRARAVEL.Api.Recipe.Model
{
    public class RecipePointGroup:BindableBase
    {

        public long Id { get; set; }
        public long RecipeId { get; set; }
        /// <summary>
        /// AxisNo is plain text and separate from AxisNoList; no code here keeps the two in step
        /// with MotionAxises.
        /// </summary>
        public string AxisNo { get; set; }

        private string _code;
        public string Code
        {
            get => _code;
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }

        private string _catalog;
        public string Catalog
        {
            get { return _catalog; }
            set 
            { 
                _catalog = value;
                RaisePropertyChanged("Catalog");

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

        private string _note;
        public string Note
        {
            get { return _note; }
            set 
            { 
                _note = value;
                RaisePropertyChanged("Note");

            }
        }
        public List<int> AxisNoList { get; set; } = new List<int>();
        public List<MotionAxis> MotionAxises { get; set; } = new List<MotionAxis>();

        /// <summary>
        /// Joins the SerialNo of each axis with CR LF between items and none after the last; axes
        /// A, B and C give "A\r\nB\r\nC", and no axes give an empty string.
        /// </summary>
        public string AxisSerials
        {
            get {
                StringBuilder stringBuilder = new StringBuilder();
                for(int i = 0; i < MotionAxises.Count; i++)
                {
                    stringBuilder.Append(MotionAxises[i].SerialNo);
                    if (!(i == MotionAxises.Count - 1))
                    {
                        stringBuilder.Append("\r\n");
                    }
                }
                return stringBuilder.ToString();
            }
        }




        public  ObservableCollection<RecipePoint> RecipePoints { get; set; } = new ObservableCollection<RecipePoint>();
        /// <summary>
        /// Counts RecipePoints at read time; adding points sends bindings no notice of the new
        /// count.
        /// </summary>
        public int PointNum { get => RecipePoints.Count; }
    }
}
