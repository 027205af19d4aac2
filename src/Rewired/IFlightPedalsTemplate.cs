using Rewired;

namespace Rewired {
    /// <summary>
    /// Template for flight pedal devices with two pedal axes and a slide axis.
    /// </summary>
    public interface IFlightPedalsTemplate : IControllerTemplate {

        /// <summary>
        /// Left pedal axis.
        /// </summary>
        IControllerTemplateAxis leftPedal { get; }

        /// <summary>
        /// Right pedal axis.
        /// </summary>
        IControllerTemplateAxis rightPedal { get; }

        /// <summary>
        /// The slide axis.
        /// </summary>
        IControllerTemplateAxis slide { get; }
    }
}
