using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Graphic2D.GraphicClassBase
{
    /// <summary>
    /// Common part of members and elements, as ExportDrawingDxf's ClassBase with a WPF
    /// DrawingContext in place of the DXF document. A derived class sets checkVariable in its
    /// NotifyPropertyChanging hook; the hook runs before the event, so the handler subscribed here
    /// reads the flag already updated.
    /// </summary>
    public class ClassBase : INotifyPropertyChanged
    {
        private DrawingContext _DrawingContext;
        private Point _BasePoint;
        private bool _checkVariable;

        public ClassBase(DrawingContext DrawingContext, Point BasePoint)
        {
            this.DrawingContext = DrawingContext;
            this.BasePoint = BasePoint;

            // Subscribed first, so it runs ahead of any outside listener.
            PropertyChanged += ClassBase_PropertyChanged;
        }
        // Overridden by the member and element bases.
        protected virtual void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>
        /// True once the inputs can be drawn; false until a derived hook says so.
        /// </summary>
        public bool checkVariable { get => _checkVariable; protected set => _checkVariable = value; }
        protected DrawingContext DrawingContext { get => _DrawingContext; private set => _DrawingContext = value; }
        protected Point BasePoint { get => _BasePoint; private set => _BasePoint = value; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string newName)
        {
            // The hook runs first, as in DataReinforcedConcrete.VariableBase.
            this.NotifyPropertyChanging(newName);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(newName));
            }
        }

        protected virtual void NotifyPropertyChanging(string newName)
        { }
    }
}
