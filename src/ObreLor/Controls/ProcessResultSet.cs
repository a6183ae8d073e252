/*
 * Collects process results, each a result type plus a message, in insertion order. It also keeps a
 * running count for each type next to the list. Both Add overloads append to the list and raise
 * the matching count, so the two move together, and Clear resets both. Iterate walks the list in
 * order and calls an action for each result whose type is in a given filter array. A view uses
 * this to show only a subset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace ObreLor.Controls
{
    /// <summary>
    /// Represents a Set of Process Results
    /// </summary>
    public class ProcessResultSet
    {
        /// <summary>
        /// Seeded with every result type, so the += in Add always finds the key.
        /// </summary>
        public Dictionary<ProcessResultType, int> typeCounts = new Dictionary<ProcessResultType, int>();

        /// <summary>
        /// Results added through either Add overload are kept here in insertion order. Count and
        /// Iterate read them from this list.
        /// </summary>
        public List<ProcessResult> results = new List<ProcessResult>();

        public int Count
        {
            get
            {
                return results.Count;
            }
        }

        public ProcessResultSet()
        {
            ClearTypeCounts();
        }

        public void Clear()
        {
            this.results.Clear();
            this.ClearTypeCounts();
        }

        /// <summary>
        /// Sets the five keys to zero rather than removing them, so every key that Add's += relies
        /// on stays present. A result type outside these five would make Add throw
        /// KeyNotFoundException.
        /// </summary>
        public void ClearTypeCounts()
        {
            this.typeCounts[ProcessResultType.Success] = 0;
            this.typeCounts[ProcessResultType.Warning] = 0;
            this.typeCounts[ProcessResultType.Error] = 0;
            this.typeCounts[ProcessResultType.Info] = 0;
            this.typeCounts[ProcessResultType.Undefined] = 0;
        }

        /// <summary>
        /// The result is stored before its count is raised.
        /// </summary>
        public void Add(ProcessResult newResult)
        {
            this.results.Add(newResult);
            this.typeCounts[newResult.ResultType]+=1;
        }

        public void Add(ProcessResultType srcResultType, string srcMessage)
        {
            this.results.Add(new ProcessResult(srcResultType, srcMessage));
            this.typeCounts[srcResultType] += 1;
        }

        /// <summary>
        /// Each result's type is checked against the filter with a linear LINQ Contains. An empty
        /// filter visits nothing. If results exist, a null filter throws ArgumentNullException.
        /// </summary>
        public void Iterate(ProcessResultType[] resultTypes,Action<ProcessResult> srcAction)
        {
            for (int i = 0; i < this.results.Count; i++)
            {
                if (resultTypes.Contains(this.results[i].ResultType))
                {
                    srcAction(this.results[i]);
                }
            }
        }

        /// <summary>
        /// Reads the counter kept by Add. After Clear or construction, each of the five seeded
        /// types reports 0.
        /// </summary>
        public int GetTypeCount(ProcessResultType resultType)
        {
            return this.typeCounts[resultType];
        }

        /// <summary>
        /// Contains only Success, Warning and Error. Used as an Iterate filter, it leaves out Info
        /// and Undefined results.
        /// </summary>
        public static ProcessResultType[] GetAllResultTypes()
        {
            return new ProcessResultType[] { ProcessResultType.Success, ProcessResultType.Warning, ProcessResultType.Error };
        }

        public void AddSuccess(string message)
        {
            this.Add(ProcessResultType.Success, message);
        }

        public void AddError(string message)
        {
            this.Add(ProcessResultType.Error, message);
        }

        public void AddWarning(string message)
        {
            this.Add(ProcessResultType.Warning, message);
        }

        public void AddInfo(string message)
        {
            this.Add(ProcessResultType.Info, message);
        }


    }

    /// <summary>
    /// A fixed pair of a result type and a message, both set at construction and exposed read-only.
    /// </summary>
    public class ProcessResult
    {


        public ProcessResultType ResultType
        {
            get
            {
                return resultType;
            }
        }
        private ProcessResultType resultType;

        public string Message
        {
            get
            {
                return this.message;
            }
        }
        private string message;

        public ProcessResult(ProcessResultType srcResultType, string srcMessage)
        {
            this.message = srcMessage;
            this.resultType = srcResultType;
        }

    }
}
