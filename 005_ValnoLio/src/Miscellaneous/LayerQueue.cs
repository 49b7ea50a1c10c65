/*
 * Defers XML messages between layers. SendDownQueue and SendUpQueue only record the document and
 * its direction, and FlushQueue later passes each one to the subclass's SendDown or SendUp in the
 * order queued, mixing both directions. The queue is created on first use, so any of the three
 * public methods may be called first.
 */
using System.Collections.Generic;
using System.Xml;

namespace ValnoLio.Miscellaneous
{
    public abstract class LayerQueue
    {
        private class QueueEntry
        {
            public bool sendUp;
            public XmlDocument xml;
            public bool broadcast;

            /// <summary>
            /// The broadcast flag is passed on only for upward entries; downward entries keep the
            /// default false.
            /// </summary>
            public QueueEntry(bool sendUp, XmlDocument xml, bool broadcast = false)
            {
                this.sendUp = sendUp;
                this.xml = xml;
                this.broadcast = broadcast;
            }
        }

        private void InitializeQueue()
        {
            if (sendQueue == null)
            {
                sendQueue = new Queue<QueueEntry>();
            }
        }

        public void SendDownQueue(XmlDocument xml)
        {
            InitializeQueue();

            sendQueue.Enqueue(new QueueEntry(false, xml));
        }

        public void SendUpQueue(XmlDocument xml, bool broadcast = false)
        {
            InitializeQueue();

            sendQueue.Enqueue(new QueueEntry(true, xml, broadcast));
        }

        public void FlushQueue()
        {
            InitializeQueue();

            // Count is checked before every entry, so messages queued by SendUp or SendDown during
            // the flush are delivered in the same flush. If a handler throws, its entry has
            // already been removed, and the later entries wait for the next flush.
            while (sendQueue.Count > 0)
            {
                QueueEntry q = sendQueue.Dequeue();

                if (q.sendUp)
                {
                    SendUp(q.xml, q.broadcast);
                }
                else
                {
                    SendDown(q.xml);
                }
            }
        }

        protected abstract void SendDown(XmlDocument xml);
        protected abstract void SendUp(XmlDocument xml, bool broadcast);

        private Queue<QueueEntry> sendQueue;
    }
}
