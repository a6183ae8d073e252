/*
 * Carries a ReferenceExceptionType that is fixed at construction, so a catch block can branch on
 * ExceptionType.
 */
using System;

namespace ObreLor.UnitData
{
    /// <summary>
    /// Custom reference exception type for actions. 
    /// </summary>
    public class ActionReferenceException : Exception
    {
        private ReferenceExceptionType exceptionType;

        public ReferenceExceptionType ExceptionType { get { return exceptionType; } }


        /// <summary>
        /// The base Exception gets no message, so the reason for the failure lives only in
        /// ExceptionType.
        /// </summary>
        public ActionReferenceException(ReferenceExceptionType srcType)
        {
            exceptionType = srcType;
        }
    }
}
