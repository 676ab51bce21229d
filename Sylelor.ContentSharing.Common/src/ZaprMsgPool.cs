/*
 * Holds the signed-in user's messages in a ticker list and a pop-up queue under one lock and
 * reports them through two events. Push files a message by its IsScroll and IsNotify flags, so one
 * message can land in both. init resets the lists and starts a thread-pool timer. Each tick shows
 * all pending pop-ups if there are any, or else steps the ticker. Events are raised after the lock
 * is released. close stops the timer and empties both lists but keeps MsgLastDateTime.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// The messages of the signed-in user: the ticker (scroll) list that the main window steps
    /// through, and the pop-up (notify) queue. The time of the newest message fetched from the web
    /// service is kept in MsgLastDateTime. A timer moves the ticker on and shows pending pop-ups.
    /// </summary>
    public class ZaprMsgPool
    {
        public delegate void ZaprMsgPool_EventNotify(ZaprClientMsg msg);
        public delegate void ZaprMsgPool_EventScroll(ZaprClientMsg msg);

        public event ZaprMsgPool_EventNotify msgPoolNotify;
        public event ZaprMsgPool_EventScroll msgPoolScroll;

        private static ZaprMsgPool _instance;

        private readonly object _lock = new object();
        private readonly List<ZaprClientMsg> _scroll = new List<ZaprClientMsg>();
        private readonly Queue<ZaprClientMsg> _notify = new Queue<ZaprClientMsg>();
        /// <summary>
        /// -1 means no current ticker message; otherwise it indexes _scroll, and RemoveExpired
        /// keeps it below the count.
        /// </summary>
        private int _scrollIndex = -1;
        private DateTime _lastDateTime = ZaprMsgParams.DefaultLastDateTime;
        private Timer _timer;

        public static ZaprMsgPool getInstance()
        {
            if (_instance == null)
            {
                _instance = new ZaprMsgPool();
            }
            return _instance;
        }

        public DateTime MsgLastDateTime
        {
            get { return _lastDateTime; }
        }

        public ZaprClientMsg MsgScroll
        {
            get
            {
                lock (_lock)
                {
                    return (_scrollIndex >= 0 && _scrollIndex < _scroll.Count) ? _scroll[_scrollIndex] : null;
                }
            }
        }

        /// <summary>
        /// Starts a session: empty lists, the last message time of the saved user, the timer.
        /// </summary>
        public void init()
        {
            lock (_lock)
            {
                _scroll.Clear();
                _notify.Clear();
                _scrollIndex = -1;
                ZaprSettings settings = ZaprSettings.GetInstance();
                _lastDateTime = settings != null ? settings.SavedUser.LastMessageDateTime : ZaprMsgParams.DefaultLastDateTime;
                // A second init keeps the running timer and its schedule; only close disposes it.
                if (_timer == null)
                {
                    _timer = new Timer(Timer_Tick, null, ZaprMsgParams.ScrollTimerDue, ZaprMsgParams.ScrollTimerPeriod);
                }
            }
        }

        public void close()
        {
            lock (_lock)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                _scroll.Clear();
                _notify.Clear();
                _scrollIndex = -1;
            }
        }

        /// <summary>
        /// Adds a message; a later lastDateTime moves MsgLastDateTime on.
        /// </summary>
        public void Push(ZaprClientMsg msg, DateTime lastDateTime)
        {
            // A null message is dropped whole, so its lastDateTime is not applied either.
            if (msg == null) return;
            lock (_lock)
            {
                if (msg.IsScroll)
                {
                    _scroll.Add(msg);
                    if (_scrollIndex < 0) _scrollIndex = 0;
                }
                if (msg.IsNotify)
                {
                    _notify.Enqueue(msg);
                }
                // An older time is ignored, so pushes that arrive out of order never move the mark
                // back.
                if (lastDateTime > _lastDateTime)
                {
                    _lastDateTime = lastDateTime;
                }
            }
        }

        /// <summary>
        /// Shows the pending pop-ups and the newest ticker message.
        /// </summary>
        public void Notify()
        {
            // Pop-ups are taken out under the lock and raised after it, so handlers run without
            // the lock held.
            List<ZaprClientMsg> pending = new List<ZaprClientMsg>();
            lock (_lock)
            {
                RemoveExpired();
                while (_notify.Count > 0) pending.Add(_notify.Dequeue());
                // After the pop-ups, the ticker jumps to its newest message, which RaiseScroll
                // then reports.
                if (_scroll.Count > 0) _scrollIndex = _scroll.Count - 1;
            }
            foreach (ZaprClientMsg msg in pending)
            {
                if (msgPoolNotify != null) msgPoolNotify(msg);
            }
            RaiseScroll();
        }

        public void ScrollNext()
        {
            Step(1);
        }

        public void ScrollPrev()
        {
            Step(-1);
        }

        private void Step(int delta)
        {
            lock (_lock)
            {
                RemoveExpired();
                if (_scroll.Count == 0) return;
                // Wraps both ways: with 3 messages, index 0 and delta -1 gives (-1 % 3 + 3) % 3 =
                // 2, and index 2 with delta 1 gives 0.
                _scrollIndex = ((_scrollIndex + delta) % _scroll.Count + _scroll.Count) % _scroll.Count;
            }
            RaiseScroll();
        }

        private void RaiseScroll()
        {
            ZaprClientMsg msg = MsgScroll;
            if (msg != null && msgPoolScroll != null) msgPoolScroll(msg);
        }

        private void RemoveExpired()
        {
            DateTime now = DateTime.Now;
            // Only the ticker list is pruned, and pop-ups never are; an expiry of MinValue means
            // the message never expires.
            _scroll.RemoveAll(m => m.ExpireDateTime != DateTime.MinValue && m.ExpireDateTime < now);
            // Pulls the index back into range: with 5 messages at index 4, removing 2 leaves index
            // 2; an empty list gives -1.
            if (_scrollIndex >= _scroll.Count) _scrollIndex = _scroll.Count - 1;
        }

        private void Timer_Tick(object state)
        {
            // Any exception, handlers' included, is swallowed, so a failing tick does not end the
            // process from the thread-pool thread.
            try
            {
                bool pending;
                lock (_lock) pending = _notify.Count > 0;
                if (pending) Notify();
                else ScrollNext();
            }
            catch (Exception)
            {
            }
        }
    }
}
