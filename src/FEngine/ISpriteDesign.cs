using System.Windows;
using System.Windows.Controls;

namespace FEngine
{
    /// <summary>
    /// This interface is implemented my all drawable actors managed
    /// by ActorRender. It defines basic methods for sprites measures
    /// and retrieval of their components, and add widgets to the
    /// specified container.
    /// </summary>
    public interface ISpriteDesign
    {
        /// <summary>
        /// Return code Control A. It is not encapsulated so we can
        /// translate it directly in corresponding X or Y value.
        /// </summary>
        FrameworkElement FrameworkElement { get; }

        /// <summary>
        /// Method for accessing a part of sprite in order to translate
        /// their x and y value with low level transformations
        /// (PointerMove would works too ?)
        /// </summary>
        FrameworkElement Control { get; }

        /// <summary>
        /// Method for performing some complex wrapper canvas
        /// translations.
        /// </summary>
        Canvas WrapperCanvas { get; }

        /// <summary>
        /// Together with Height, these properties with getter and setter
        /// allow separate resolution of drawing and real size of
        /// sprites object.
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// See Width description.
        /// </summary>
        double Height { get; set; }
    }
}
