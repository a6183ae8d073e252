/*
 * Collects test results: RS and RF return one-entry lists directly, while RSA, RFA and RA append
 * to a shared static queue that RQ copies out and resets. The queue, count and failure flag are
 * shared by every caller until RQ clears them. RSA and RFA stop adding once 25 entries are
 * counted, but RA always adds and does not advance the count.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.Testing
{
    //TH, a TestHandler.
    public static class TH
    {

        private static List<Tuple<bool, string>> resultQueue = null;

        private static List<Tuple<bool, string>> ResultQueue
        {
            get
            {
                // The queue is created on first use, so RQ before any add returns an empty list.
                if(resultQueue == null)
                {
                    resultQueue = new List<Tuple<bool, string>>();
                }
                return resultQueue;
            }
        }

        private static bool hasFailure = false;
        public static bool HasFailure { get { return hasFailure; } }

        //Return the queued results and reset the queue
        public static List<Tuple<bool, string>> RQ() 
        {
            // The returned list is a separate copy, so clearing the queue does not empty it; the
            // count and failure flag are also reset for the next test.
            List<Tuple<bool, string>> ret = new List<Tuple<bool, string>>();
            ret.AddRange(ResultQueue);
            ResultQueue.Clear();
            currCount = 0;
            hasFailure = false;
            return ret;
        }

        //Test Success
        public static List<Tuple<bool, string>> RS(string message) { return new List<Tuple<bool, string>>() { new Tuple<bool, string>(true, message) }; }

        //Test Fail
        public static List<Tuple<bool, string>> RF(string message) { return new List<Tuple<bool, string>>() { new Tuple<bool, string>(false, message) }; }


        //For the queue, which will populate the resulting list.
        private static int limit = 25;
        private static int currCount = 0;

        /**
         * ADD SUCCESS TO QUEUE
         * */
        public static void RSA(string message) 
        {
            // Only RSA and RFA calls count toward the cap; after 25, further messages are dropped
            // silently.
            if(currCount >= limit)
            {
                return;
            }
            ResultQueue.Add(new Tuple<bool, string>(true, message));
            currCount++;
        }

        /**
        * ADD FAILURE TO QUEUE
        * */
        public static void RFA(string message) 
        {
            if(currCount >= limit)
            {
                return;
            }
            // The flag is set only when the message is actually queued, so a failure past the cap
            // leaves HasFailure as it was.
            hasFailure = true;
            ResultQueue.Add(new Tuple<bool, string>(false, message));
            currCount++;
        }

        /**
         * ADD TO QUEUE
         * */
        public static void RA(bool success, string message) { ResultQueue.Add(new Tuple<bool, string>(success, message)); }
    }
}
