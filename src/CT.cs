/*
 * Default texts for the tool window's run button and its warning, set in the constructor; the
 * tests expect Start and Stop as the run button's captions.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts the tool windows show.</summary>
    public class CT : BaseConfig<CT>
    {
        public string Start { get; set; }
        public string Stop { get; set; }
        public string Starting { get; set; }
        public string SelectListBeforeStart { get; set; }

        public CT()
        {
            Start = "Start";
            Stop = "Stop";
            Starting = "Starting";
            SelectListBeforeStart = "Choose a save-to list before starting.";
        }
    }
}
