/*
 * Tests the finish sign-off of prevention measures on Finished.aspx, reached from Prevent.aspx,
 * and the overdue reminder mails. Reminded sums RemindCount over L_FinishedDate joined to
 * L_Prevent, filtered by a WHERE clause the caller supplies. Reminders come from a timer in the
 * running site, so Settled polls such a count once a second until it is positive and unchanged. On
 * Saturdays and Sundays WorkDay is false, and the tests then expect no reminder count and no mail.
 */
using System;
using System.Threading;
using Xunit;

namespace LS.Tests
{
    /// <summary>Finish sign-off of the prevention measures and the overdue reminder mails.</summary>
    public class FinishedTests
    {
        /// <summary>The reminder timer (web.config overdueCheckHours) ticks every 7.2 s and mails on working days only.</summary>
        private static readonly bool WorkDay = DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday;

        private static long Reminded(string where, params object[] values)
        {
            // where is spliced into the SQL as text, and its @p0 placeholders take values.
            // COALESCE turns "no matching rows" into 0.
            return (long)Db.Scalar("SELECT COALESCE(SUM(RemindCount), 0) FROM L_FinishedDate f JOIN L_Prevent p USING (PreventID) WHERE " + where, values);
        }

        /// <summary>Waits until the count stops changing (a tick has finished) or the time is up.</summary>
        private static long Settled(Func<long> count, int seconds)
        {
            // Example: starting at 0, polls of 0, 3, 3 return 3 after the third sleep. A count
            // that stays 0 uses up every second and returns 0, which is what the weekend branches
            // expect.
            long last = count();
            for (int i = 0; i < seconds; i++)
            {
                Thread.Sleep(1000);
                long now = count();
                // now > 0 stops an idle start from counting as settled before the first tick has
                // run.
                if (now > 0 && now == last)
                {
                    return now;
                }
                last = now;
            }
            return last;
        }

        [Fact]
        public void MeasuresAreSignedOffAndTheLastMovesTheStopToTheTrackers()
        {
            Stop stop = new Stop(4);
            Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, 4, 'wrong setting')", stop.ID);
            // Two measures on two reasons; first keeps the PreventID of the measure that is signed
            // off first.
            int first = stop.AddPrevent(stop.AddAnalysis(3), "2030-03-01");
            stop.AddPrevent(stop.AddAnalysis(4), "2030-04-01");
            Browser preventer = Steps.As(stop.Preventer, "Action/Prevent.aspx?openFinished=1&lineStopID=" + stop.ID);
            Assert.Contains("url: \"../Action/Finished.aspx?lineStopID=" + stop.ID + "\"", preventer.Html);
            preventer.Get("Action/Finished.aspx?lineStopID=" + stop.ID);
            Assert.Contains("2030-03-01", preventer.Html);
            Assert.Contains("2030-04-01", preventer.Html);

            // A date text that does not parse leaves PreFinishedDate unchanged.
            preventer.Post(Browser.Values("PreFinishedDateTextBox", "next week"), "UpdateButton");
            Assert.Equal(new DateTime(2030, 3, 1), Db.Scalar("SELECT PreFinishedDate FROM L_FinishedDate WHERE PreventID = @p0", first));
            // A valid new date together with a history memo updates the date, and the memo is
            // mailed with the notice of the changed date.
            preventer.Post(Browser.Values("PreFinishedDateTextBox", "2030-03-15", "HistroyMemoTextBox", "parts are late"), "UpdateButton");
            Assert.Equal("更新成功", preventer.Text("lblMessage"));
            Assert.Equal(new DateTime(2030, 3, 15), Db.Scalar("SELECT PreFinishedDate FROM L_FinishedDate WHERE PreventID = @p0", first));
            Steps.MailTo("parts are late", "LineStopID:" + stop.ID + "Expected Date has been Modify");

            // Finishing one of two measures stores its memo and FinishedDate but keeps the stop at
            // state 4.
            preventer.Post(Browser.Values("MemoTextBox", "done"), "btnfinish");
            Assert.Equal("done", Db.Scalar("SELECT Memo FROM L_FinishedDate WHERE PreventID = @p0 AND FinishedDate IS NOT NULL", first));
            Assert.Equal(4, stop.CurrState);
            // Selects row index 1 of gvFinished, the second measure, before finishing it.
            Steps.Select(preventer, "gvFinished", 1);
            preventer.Post(Browser.Values("MemoTextBox", "done too"), "btnfinish");
            Assert.Equal(5, stop.CurrState);
            Assert.DoesNotContain(">Unfinished</span>", preventer.Html);
            // Only the last finish moves the stop to 5 and mails the tracker the tracking link.
            string to = Steps.MailTo("/EffectTrack/EffectTrack.aspx?lineStopID=" + stop.ID, "LineStopID:" + stop.ID + " correction and prevention has been completed,");
            Assert.Equal(stop.Tracker + "@ls.example", to);
        }

        [Fact]
        public void FinishSignOffNeedsThePreventPage()
        {
            // Opening Finished.aspx directly, without going through the prevent page, gets a
            // message instead of the sign-off form.
            Browser user = Steps.As(Db.NewUser(2), "Action/Finished.aspx");
            Assert.Contains("访问路径无效", Steps.Decoded(user));
        }

        [Fact]
        public void AnOverdueMeasureIsRemindedOnceOnWorkDays()
        {
            // Requests a page first so that the site is running before the overdue measure exists.
            new Browser().Get("Login.aspx");
            Stop stop = new Stop(4);
            // A due date seven calendar days back is reported in the mail as five work days.
            int prevent = stop.AddPrevent(stop.AddAnalysis(), DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"));
            long reminded = Settled(() => Reminded("p.PreventID = @p0", prevent), 10);
            string mail = Mail.Find(stop.ID + "-Is Not Finished", 1);
            if (!WorkDay)
            {
                Assert.Equal(0, reminded);
                Assert.Null(mail);
                return;
            }
            Assert.Equal(1, reminded);
            Assert.Contains("Over due time:5 work days.", mail);
            Assert.Contains("/Action/Prevent.aspx?openFinished=1&lineStopID=" + stop.ID, mail);
            Assert.Contains("To: " + stop.Preventer + "@ls.example", mail);
            // Eight seconds outlasts another tick, showing that a measure already reminded is
            // neither counted nor mailed again.
            Thread.Sleep(8000);
            Assert.Equal(1, Reminded("p.PreventID = @p0", prevent));
            Assert.Single(Mail.All(), m => m.Contains(stop.ID + "-Is Not Finished"));
        }

        [Fact]
        public void ATickRemindsAtMostEachSendMailCountMeasures()
        {
            // Waits up to 20 s (40 × 500 ms) for overdue, unreminded measures left by other tests
            // to be handled, so they do not share this stop's tick.
            Func<long> pending = () => (long)Db.Scalar("SELECT COUNT(*) FROM L_FinishedDate WHERE FinishedDate IS NULL AND PreFinishedDate < CURRENT_DATE AND RemindCount < 1");
            for (int i = 0; i < 40 && WorkDay && pending() > 0; i++)
            {
                Thread.Sleep(500);
            }
            Stop stop = new Stop(4);
            // One statement creates 23 analyses, one prevent per analysis, and one L_FinishedDate
            // per prevent, each due two days ago.
            Db.Scalar("WITH a AS (INSERT INTO L_Analysis (LineStopID, StopReasonID, UpdaterID) SELECT @p0, 3, @p1 FROM generate_series(1, 23) RETURNING AnalysisID),"
                + " p AS (INSERT INTO L_Prevent (LineStopID, StopReasonID, AnalysisID, UpdaterID) SELECT @p0, 3, AnalysisID, @p1 FROM a RETURNING PreventID)"
                + " INSERT INTO L_FinishedDate (PreventID, UserID, PreFinishedDate) SELECT PreventID, @p1, CURRENT_DATE - 2 FROM p", stop.ID, stop.Preventer);
            Func<long> measures = () => (long)Db.Scalar("SELECT COUNT(*) FROM L_FinishedDate f JOIN L_Prevent p USING (PreventID) WHERE p.LineStopID = @p0 AND RemindCount > 0", stop.ID);
            // The 23 measures are reminded 20 on the first tick and the remaining 3 on the next,
            // so one tick covers at most 20.
            long first = Settled(measures, 10);
            Assert.Equal(WorkDay ? 20 : 0, first);
            Assert.Equal(WorkDay ? 3 : 0, Settled(() => measures() - first, 10));
        }
    }
}
