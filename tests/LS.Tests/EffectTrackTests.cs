/*
 * Runs the effectiveness-tracking page end to end. Tracked builds a stop at state 5 with one
 * analysis and one prevent measure per reason. Judge opens the page as that stop's tracker,
 * selects the stop and posts one verdict per rendered item along with a memo. The tests then read
 * back the stop state, the L_TrackContent and L_TrackDetail rows and the mails. They also cover a
 * save blocked behind another user's track, a save that fails, and the guards on Submit.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>Effectiveness tracking of the stops whose measures are all finished.</summary>
    public class EffectTrackTests
    {
        /// <summary>A stop at the tracking state whose reasons each have an open analysis and a finished measure.</summary>
        private static Stop Tracked(params int[] reasons)
        {
            // The first reason goes to the Stop constructor. Only reasons after it get an
            // L_StopReasonMemo row, which the loop inserts.
            Stop stop = new Stop(5, reasons[0]);
            foreach (int reason in reasons)
            {
                // This compares values, not positions, so a later reason equal to the first one
                // also gets no memo row.
                if (reason != reasons[0])
                {
                    Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, @p1, 'belt torn')", stop.ID, reason);
                }
                // Each reason gets its own analysis with a prevent measure hung on it, so the page
                // renders one verdict list per reason; Tracked(3, 4) yields two lists.
                stop.AddPrevent(stop.AddAnalysis(reason), "2030-01-01", true);
            }
            return stop;
        }

        /// <summary>Selects the stop and submits a verdict for each item ("1" pass, "0" fail).</summary>
        private static Browser Judge(Stop stop, string memo, params string[] verdicts)
        {
            // The verdict lists only appear once the stop has been selected in the sgvTrack grid.
            Browser tracker = Steps.As(stop.Tracker, "EffectTrack/EffectTrack.aspx");
            Steps.Select(tracker, "sgvTrack");
            // Group 1 captures the posted name of each rblIsAgree list from its value="1" radio,
            // so each list gives one match. The pattern expects name to come before value inside
            // the tag.
            MatchCollection lists = Regex.Matches(tracker.Html, "name=\"([^\"]*rblIsAgree)\"[^>]*value=\"1\"");
            // Stops the test before posting if the caller's verdict count differs from the number
            // of rendered items.
            Assert.Equal(verdicts.Length, lists.Count);
            var values = Browser.Values("txtMemo", memo);
            for (int i = 0; i < verdicts.Length; i++)
            {
                // Verdicts pair with lists in page order: verdicts[0] goes to the first matched
                // list, verdicts[1] to the second, and so on.
                values[lists[i].Groups[1].Value] = verdicts[i];
            }
            tracker.Post(values, "btnSubmit");
            return tracker;
        }

        [Fact]
        public void TrackerSeesTheStopsAtTheTrackingStateWithTheirItems()
        {
            Stop stop = Tracked(1);
            // Links a supplier to the stop's reason 1, so the selected item shows a Supplier line
            // after its description.
            Db.Scalar("INSERT INTO L_SupplierStopReason VALUES (@p0, 1, 'S0003')", stop.ID);
            Stop earlier = new Stop(4);
            // Gives the tracker a type-6 task on a state-4 stop. The assertions below show that
            // such a task alone does not put a stop in the list.
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, 6)", earlier.ID, stop.Tracker);
            Browser tracker = Steps.As(stop.Tracker, "EffectTrack/EffectTrack.aspx");
            Assert.Contains(stop.ID, tracker.Html);
            Assert.DoesNotContain(earlier.ID, tracker.Html);
            Steps.Select(tracker, "sgvTrack");
            Assert.Contains("Description:<br />belt torn<br />Supplier:Bright Metal Works,", tracker.Html);
            Assert.Contains("belt worn", tracker.Html);
            Assert.Contains("check belts weekly", tracker.Html);

            // With lineStopID in the query string, the page arrives with the stop's ID as a form
            // value and the grid offers the first-row Select$0 command.
            tracker.Get("EffectTrack/EffectTrack.aspx?lineStopID=" + stop.ID);
            Assert.Contains("value=\"" + stop.ID + "\"", tracker.Html);
            Assert.Contains("Select$0", tracker.Html);
        }

        [Fact]
        public void AllItemsPassingFinishTheStopAndMailEveryMember()
        {
            Stop stop = Tracked(3);
            // One item and one passing verdict are enough to move the stop to state 6.
            Browser tracker = Judge(stop, "no stops since", "1");
            Assert.Equal("The operation succeeded.", tracker.Text("lblMessage"));
            Assert.Equal(6, stop.CurrState);
            Assert.Equal(true, Db.Scalar("SELECT IsAgree FROM L_TrackContent WHERE LineStopID = @p0 AND TrackContent = 'no stops since'", stop.ID));
            // The single track header holds the memo and IsAgree, and each judged item adds one
            // L_TrackDetail row joined through TrackID.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_TrackDetail d JOIN L_TrackContent c USING (TrackID) WHERE c.LineStopID = @p0", stop.ID));
            // Passing also leaves the stop's analysis and prevent rows at State 1.
            Assert.Equal(1, Db.Scalar("SELECT State FROM L_Analysis WHERE LineStopID = @p0", stop.ID));
            Assert.Equal(1, Db.Scalar("SELECT State FROM L_Prevent WHERE LineStopID = @p0", stop.ID));
            string to = Steps.MailTo("satisfactorily resolved", "LineStopID:" + stop.ID + " have been resolved");
            // The closing mail must reach all five roles of the stop.
            foreach (string member in new[] { stop.Leader, stop.Worker, stop.Analyst, stop.Preventer, stop.Tracker })
            {
                Assert.Contains(member + "@ls.example", to);
            }
        }

        [Fact]
        public void AnyItemFailingSendsTheStopBackToAnalysis()
        {
            Stop stop = Tracked(3, 4);
            // Two items with the second one failing: a single "0" sends the stop back to state 3
            // and stores IsAgree false.
            Judge(stop, "still stops", "1", "0");
            Assert.Equal(3, stop.CurrState);
            Assert.Equal(false, Db.Scalar("SELECT IsAgree FROM L_TrackContent WHERE LineStopID = @p0", stop.ID));
            // The redo request carrying the analysis link goes to the analyst alone.
            string redo = Steps.MailTo("/Action/Analysis.aspx?lineStopID=" + stop.ID, "LineStopID:" + stop.ID + "   Effectiveness is not Passed");
            Assert.Equal(stop.Analyst + "@ls.example", redo);
            // The notice quoting the memo as the reason goes to leader, preventer and tracker, but
            // not to the worker or the analyst.
            string note = Steps.MailTo("Reason:still stops", "LineStopID:" + stop.ID + " Effectiveness is not Passed");
            Assert.Contains(stop.Leader, note);
            Assert.Contains(stop.Preventer, note);
            Assert.Contains(stop.Tracker, note);
            Assert.DoesNotContain(stop.Worker, note);
            Assert.DoesNotContain(stop.Analyst, note);

            // The analyst's page for this stop now carries the redo marker.
            Browser analyst = Steps.As(stop.Analyst, "Action/Analysis.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Redo Analysis", analyst.Html);
        }

        [Fact]
        public void ATrackSavedMeanwhileForAnotherStopGetsNoneOfTheItems()
        {
            Stop stop = Tracked(3);
            string other = DetailFillTests.NewStop(5);
            using (Npgsql.NpgsqlConnection connection = new Npgsql.NpgsqlConnection(Db.ConnectionString))
            {
                connection.Open();
                Npgsql.NpgsqlTransaction hold = connection.BeginTransaction();
                // The stop's row lock holds the tracker's insert until another user's track is saved.
                Npgsql.NpgsqlCommand lockRow = new Npgsql.NpgsqlCommand("SELECT 1 FROM L_StopInfoDetail WHERE LineStopID = @p0 FOR UPDATE", connection, hold);
                lockRow.Parameters.AddWithValue("p0", stop.ID);
                // FOR UPDATE keeps the stop's row locked until hold commits, so the tracker's
                // save, started next, blocks on it.
                lockRow.ExecuteNonQuery();
                // Judge runs on a pool thread because its post blocks until the lock is released.
                System.Threading.Tasks.Task<Browser> submit = System.Threading.Tasks.Task.Run(() => Judge(stop, "fine", "1"));
                // Polls every 100 ms until some backend is waiting on a lock while running an
                // INSERT INTO L_TrackContent, or until the submit has already ended.
                while ((long)Db.Scalar("SELECT COUNT(*) FROM pg_stat_activity WHERE wait_event_type = 'Lock' AND query LIKE 'INSERT INTO L_TrackContent%'") == 0 && !submit.IsCompleted)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // Another stop's track is saved while the tracker's insert is still blocked. The
                // tracker's details must still join to the tracker's own track.
                Db.Scalar("INSERT INTO L_TrackContent (LineStopID, TrackContent) VALUES (@p0, 'other user')", other);
                // Commit releases the lock so the blocked save can finish. Wait rethrows any
                // exception from Judge, wrapped in an AggregateException.
                hold.Commit();
                submit.Wait();
            }
            // The other stop's track must have no details, and the tracked stop exactly one.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_TrackDetail d JOIN L_TrackContent c USING (TrackID) WHERE c.LineStopID = @p0", other));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_TrackDetail d JOIN L_TrackContent c USING (TrackID) WHERE c.LineStopID = @p0", stop.ID));
        }

        [Fact]
        public void AFailedSaveKeepsTheStopAndLeavesNoTrack()
        {
            Stop stop = Tracked(3);
            Browser tracker = Steps.As(stop.Tracker, "EffectTrack/EffectTrack.aspx");
            Steps.Select(tracker, "sgvTrack");
            // Tracked(3) renders a single item, so the first list name is all that is needed.
            string list = Regex.Match(tracker.Html, "name=\"([^\"]*rblIsAgree)\"").Groups[1].Value;
            // The L_FinishedDate delete finds its rows through L_Prevent, so it must run before
            // L_Prevent is emptied. Removing the measures after the page has rendered makes the
            // submit fail.
            Db.Scalar("DELETE FROM L_FinishedDate f USING L_Prevent p WHERE f.PreventID = p.PreventID AND p.LineStopID = @p0; DELETE FROM L_Prevent WHERE LineStopID = @p0", stop.ID);
            tracker.Post(Browser.Values(list, "1", "txtMemo", "measure gone"), "btnSubmit");
            Assert.Equal("The operation failed.", tracker.Text("lblMessage"));
            // After the failed save the stop stays at state 5 and no L_TrackContent row is left.
            Assert.Equal(5, stop.CurrState);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_TrackContent WHERE LineStopID = @p0", stop.ID));
        }

        [Fact]
        public void ResetClearsTheVerdictsAndSubmitIsGuarded()
        {
            Stop stop = Tracked(3);
            Browser tracker = Steps.As(stop.Tracker, "EffectTrack/EffectTrack.aspx");
            // Submitting before any stop is selected is refused with a message.
            tracker.Post(Browser.Values("txtMemo", "x"), "btnSubmit");
            Assert.Contains("Please select a line stop first.", Steps.Decoded(tracker));

            tracker.Get("EffectTrack/EffectTrack.aspx");
            Steps.Select(tracker, "sgvTrack");
            string list = Regex.Match(tracker.Html, "name=\"([^\"]*rblIsAgree)\"").Groups[1].Value;
            tracker.Post(Browser.Values(list, "1", "txtMemo", "fine"), "btnReset");
            // The Singleline pattern takes the dlTrack table up to a </table> followed by </td>,
            // and checks only that region for checked radios after Reset.
            Assert.DoesNotContain("checked=\"checked\"", Regex.Match(tracker.Html, "<table id=\"[^\"]*dlTrack.*?</table>\\s*</td>", RegexOptions.Singleline).Value);
            Assert.DoesNotContain(">fine</textarea>", tracker.Html);

            // A stop moved out of state 5 after the page loaded is left unchanged by Submit.
            Db.Scalar("UPDATE L_StopInfoDetail SET CurrState = 4 WHERE LineStopID = @p0", stop.ID);
            tracker.Post(Browser.Values(list, "1"), "btnSubmit");
            Assert.Equal(4, stop.CurrState);
            // A closed stop is refused with a message even when it is back at state 5, and no
            // track is stored for it.
            Db.Scalar("UPDATE L_StopInfoDetail SET CurrState = 5, IsClosed = TRUE WHERE LineStopID = @p0", stop.ID);
            tracker.Post(Browser.Values(list, "1"), "btnSubmit");
            Assert.Equal("This line stop is closed.", tracker.Text("lblMessage"));
            Assert.Equal(5, stop.CurrState);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_TrackContent WHERE LineStopID = @p0", stop.ID));
        }
    }
}
