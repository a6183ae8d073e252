/*
 * Exception for project-file load failures that stores a ProjectError kind and puts that kind's
 * name in its message.
 */
using System;

namespace ObreLor.Project
{
    public class ProjectException : Exception
    {
        private ProjectError error;

        private const string errorMsg = "Cannot load project file";

        // Base Constructor
        public ProjectException() : base ("Cannot load project file" + "( " + ProjectError.Unspecified.ToString() + " )")
        {
            // With no argument, the stored kind is Unspecified, matching the message text.
            this.error = ProjectError.Unspecified;
        }

        // Constructor for a specific error type
        public ProjectException(ProjectError errorType) : base("Cannot load project file" + "( " + errorType.ToString() + " )")
        {
            this.error = errorType;
        }
    }
}
