/*
 * Runs the poll feed as the window's timers drive it, checking the results in poll_choice and in
 * the request log of a LocalServer that answers as the votes API. Each test gets its own instance,
 * so the constructor points POLLS_VOTES_URL at a fresh server before any window exists, and
 * Dispose clears it so later tests are unaffected.
 */
using System;
using System.Linq;

using Xunit;

namespace PollsReader.Tests
{
    /// <summary>The poll feed as the window's timer runs it, against a votes API on this machine.</summary>
    public class FeedTests : IDisposable
    {
        private readonly LocalServer votes = new LocalServer();

        public FeedTests()
        {
            // The served paths below, such as /votes/live for the poll with publicID live, rely on
            // {0} being replaced by a poll's publicID.
            Environment.SetEnvironmentVariable("POLLS_VOTES_URL", "http://" + votes.Root + "/votes/{0}");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POLLS_VOTES_URL", null);
            votes.Dispose();
        }

        /// <summary>
        /// Pairs IDs with vote counts in the votes API's JSON: Counts(12, 5, 13, 9) gives
        /// {"choicesList":[{"id":12,"votes":5},{"id":13,"votes":9}]}, and an odd last value is
        /// dropped by the integer halving.
        /// </summary>
        private static string Counts(params int[] idsAndVotes) =>
            "{\"choicesList\":[" + string.Join(",", Enumerable.Range(0, idsAndVotes.Length / 2)
                .Select(i => $"{{\"id\":{idsAndVotes[2 * i]},\"votes\":{idsAndVotes[2 * i + 1]}}}")) + "]}";

        [Fact]
        public void Changed_counts_of_a_live_poll_are_written_and_unknown_choices_ignored()
        {
            using (var w = new Window())
            {
                var now = DateTime.Now;
                int[] choices = Db.Poll("live", true, now.AddDays(-1), now.AddDays(-1), now.AddDays(1), 2);
                // The first entry names an ID 1000 above a real choice, which no poll_choice row
                // has, so it must be passed over without stopping the two real counts.
                votes.Serve("/votes/live", Counts(choices[1] + 1000, 5, choices[0], 9, choices[1], 3));

                w.WaitFor(() => Db.Votes(choices[0]) == 9 && Db.Votes(choices[1]) == 3);
            }
        }

        [Fact]
        public void Polls_that_are_not_live_are_not_fetched()
        {
            using (var w = new Window())
            {
                var now = DateTime.Now;
                // Each of the first four misses one condition for being live: unpublished, never
                // published, starting tomorrow, ended yesterday; open shows that a null start and
                // end count as unbounded.
                Db.Poll("unpublished", false, now.AddDays(-1), null, null, 1);
                Db.Poll("never", true, null, null, null, 1);
                Db.Poll("later", true, now.AddDays(-1), now.AddDays(1), null, 1);
                Db.Poll("ended", true, now.AddDays(-1), null, now.AddDays(-1), 1);
                int choice = Db.Poll("open", true, now.AddDays(-1), null, null, 1)[0];
                votes.Serve("/votes/open", Counts(choice, 4));

                // All listed polls are fetched before any count is written.
                w.WaitFor(() => Db.Votes(choice) == 4);
                foreach (var poll in new[] { "unpublished", "never", "later", "ended" }) Assert.Empty(votes.Requests("/votes/" + poll));
            }
        }

        [Fact]
        public void An_empty_answer_skips_only_that_poll()
        {
            using (var w = new Window())
            {
                var now = DateTime.Now;
                int[] choices = Db.Poll("first", true, now.AddDays(-1), null, null, 2);
                Db.Poll("empty", true, now.AddDays(-1), null, null, 1);
                votes.Serve("/votes/first", Counts(choices[0], 9, choices[1], 3));
                // An empty body is sent with status 200, not 404.
                votes.Serve("/votes/empty", "");

                w.WaitFor(() => Db.Votes(choices[0]) == 9 && Db.Votes(choices[1]) == 3, 8);
                // The empty poll was requested, so it was skipped after its fetch rather than left
                // out of the run.
                Assert.NotEmpty(votes.Requests("/votes/empty"));
            }
        }

        [Fact]
        public void A_quiet_poll_is_fetched_less_often_and_a_change_restores_every_run()
        {
            using (var w = new Window())
            {
                int choice = Db.Poll("quiet", true, DateTime.Now.AddDays(-1), null, null, 1)[0];
                votes.Serve("/votes/quiet", Counts(choice, 0));

                // The stored 0 never changes, so no fetch finds anything new; each gap must exceed
                // the one before by half a second, which is why the limit is 20 seconds.
                w.WaitFor(() => votes.Requests("/votes/quiet").Length == 4, 20);
                var quiet = votes.Requests("/votes/quiet");
                double[] gaps = Enumerable.Range(1, 3).Select(i => (quiet[i] - quiet[i - 1]).TotalSeconds).ToArray();
                Assert.True(gaps[0] > 1.5 && gaps[1] > gaps[0] + 0.5 && gaps[2] > gaps[1] + 0.5, string.Join(", ", gaps));

                // The next fetch sees 7 and writes it, and the fetch after that must follow within
                // 1.5 seconds.
                votes.Serve("/votes/quiet", Counts(choice, 7));
                w.WaitFor(() => votes.Requests("/votes/quiet").Length == 6, 20);
                var changed = votes.Requests("/votes/quiet");
                Assert.Equal(7, Db.Votes(choice));
                Assert.True((changed[5] - changed[4]).TotalSeconds < 1.5);
            }
        }
    }
}
