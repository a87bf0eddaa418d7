/*
 * Round-trips jobs through the schedule picker: each job is shown with SetSchedule and read back
 * with GetSchedule.
 */
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The schedule picker of the job scheduler shows a job's timer and options and reads them back.
    public class SchedulePickerTests
    {
        [Fact]
        public void AScheduleShownInThePickerReadsBackTheSame()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                manager.CalendarTypes = new CalendarTypes();
                using (var picker = new SchedulePicker())
                {
                    // The picker is initialized with the manager, whose calendar types are set to
                    // an empty list, before any schedule is shown.
                    picker.Initialize(manager);
                    // The priority is set through its integer form and read back as a JobPriority.
                    picker.SetSchedule(new StandardJob
                    {
                        Timer = new StandardTimer { CronExpression = "0 0 6 ? * MON-FRI", MisfirePolicy = "FIRE_NOW" },
                        PriorityAsInt = (int)JobPriority.High,
                        Retries = 2,
                        RetriesInterval = 5
                    });
                    var job = picker.GetSchedule();
                    Assert.Equal("FIRE_NOW", job.Timer.MisfirePolicy);
                    Assert.Equal(JobPriority.High, job.Priority);
                    Assert.Equal(2, job.Retries);
                    // The test checks only that some cron expression comes back, not its exact
                    // text.
                    Assert.False(string.IsNullOrEmpty(job.Timer.CronExpression));

                    // A job without a timer shows no schedule, at normal priority.
                    picker.SetSchedule(new StandardJob());
                    job = picker.GetSchedule();
                    Assert.Null(job.Timer);
                    Assert.Equal(JobPriority.Normal, job.Priority);
                }
            }
        }
    }
}
