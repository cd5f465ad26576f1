/*
 * Holds a member's name, email and fbid for AddFb. Each value starts as an empty string rather
 * than null.
 */
using System;

namespace BriroLor.Entity
{
    public class FB
    {
        private String _name = "";
        private String _email = "";
        private String _fbid = "";

        public String Name { get { return _name; } set { _name = value; } }
        public String Email { get { return _email; } set { _email = value; } }
        public String Fbid { get { return _fbid; } set { _fbid = value; } }
    }
}
