/*
 * Wraps a server exploration task for the views, and judges whether it is still out by comparing
 * its return time with the estimated server clock.
 */
using Rivality.Shared.Models.Shared;

namespace Assets.MarkUX.ViewModels.Models
{
    public class ExplorationTaskPresentation
    {
        public SharedExplorationTask Task;

        public ExplorationTaskPresentation(SharedExplorationTask task)
        {
            Task = task;
        }

        /// <summary>
        /// Started and not yet back.
        /// </summary>
        public bool IsExploring
        {
            // Example: a started, uncollected task with AvailableFrom 1000 at server time 990 is
            // exploring; at 1000 the strict comparison makes it false.
            get { return Task.StartTime > 0 && !Task.IsCollected && Task.AvailableFrom > Server.TimeStamp; }
        }

        public long AvailableFrom
        {
            get { return Task.AvailableFrom; }
        }
    }
}
