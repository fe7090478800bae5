/*
 * Holds shared constants: a numbered set of result codes, and one RSA public key written two ways,
 * as a single base64 string and in the XML RSAKeyValue layout.
 */
namespace lorveno
{
    public class CircleConstants
    {
        /// <summary>
        /// Each member has an explicit number from 0 to 11, so the numeric value a caller receives
        /// does not depend on declaration order. NoError is 0, which is also the value of a default
        /// ErrorCodes variable.
        /// </summary>
        public enum ErrorCodes
        {
            NoError = 0,
            CircleNotInitilized = 1,
            CircleNotFound = 2,
            TopicNotFound = 3,
            FileNotFound = 4,
            CircleFileNotFound = 5,
            NotAvailableDownloadStarted = 6,
            UnableToCopyToTargetLocation = 7,
            UnableToDeleteCircleFile = 8,
            FileSavedToTargetLocation = 9,
            MasterProfileNotFound = 10,
            CircleTrayNotRunning = 11
        }

        /// <summary>
        /// The text of the Modulus element in WebServicePublicKeyXML also appears inside this
        /// string, so changing the key means updating both constants together.
        /// </summary>
        public const string WebServicePublicKey4k = "MIICCgKCAgEAuACdaJ9ODsQNk5aJ1NHJQ+CRcxQhjVAylguBS6SmF4HUeGpuXZdUbock2BnzCpP1kWXyROT8rn7J5El1rqWfzZejeRTI8ha7TeaiVk1iCblYkNls0StRlIX/E1xBYk/bLFTHWwte8dYAw1NKRl8yDYj8/8U1hSHMQhBlARbqO8Fng0JnWKeqRgDeBqcpD0sQreQxy1mqKbbfqGvs7oPkD7yWvMUnldiiuUl8gBA777EmsMGPOptr88UGY9nrW/Lb3CM768hSekaXTd6V4tV3/PpOaLkJhiDY/rCH5CVhLM4C7h/zXamgILTCVA8G6RthcM4foowZf+YPaQOh1FsPLtAGlrUjGOA606U5jxcz+4KlAbMw1ZMuBNzXAv5VANLtmgQWBG8bjA3IfUZqaAzXWJEtmguTzyNYnJf9C4KXuW47Eqt2TE7XmqeJcMAdts3OmVecDAJHV6z7u9v1BKRj8EWhuSlpA2K2JG57D4KjLf0iqahD0LxrHx/Zv3Wd+HIwbMpcWYecZZ8hpzk4jQzHC401yMlXo5SWZysMPwaAHx57g4Ll8UBFfxYHVYkXM4nX0Ef1n0LuldDAoWe5PYLwmjtPrKhS+VF50JkgLR9zCohe8R7itJTAt7umJmMTeSP4DvRylo0hDdnxph7FnCxYM+ykD1MjNqN08Htg90lGIQkCAwEAAQ==";
        /// <summary>
        /// This is the XML layout that RSA.FromXmlString reads. It has base64 Modulus and Exponent
        /// elements and holds only public parameters, with no private ones.
        /// </summary>
        public const string WebServicePublicKeyXML = "<RSAKeyValue><Modulus>uACdaJ9ODsQNk5aJ1NHJQ+CRcxQhjVAylguBS6SmF4HUeGpuXZdUbock2BnzCpP1kWXyROT8rn7J5El1rqWfzZejeRTI8ha7TeaiVk1iCblYkNls0StRlIX/E1xBYk/bLFTHWwte8dYAw1NKRl8yDYj8/8U1hSHMQhBlARbqO8Fng0JnWKeqRgDeBqcpD0sQreQxy1mqKbbfqGvs7oPkD7yWvMUnldiiuUl8gBA777EmsMGPOptr88UGY9nrW/Lb3CM768hSekaXTd6V4tV3/PpOaLkJhiDY/rCH5CVhLM4C7h/zXamgILTCVA8G6RthcM4foowZf+YPaQOh1FsPLtAGlrUjGOA606U5jxcz+4KlAbMw1ZMuBNzXAv5VANLtmgQWBG8bjA3IfUZqaAzXWJEtmguTzyNYnJf9C4KXuW47Eqt2TE7XmqeJcMAdts3OmVecDAJHV6z7u9v1BKRj8EWhuSlpA2K2JG57D4KjLf0iqahD0LxrHx/Zv3Wd+HIwbMpcWYecZZ8hpzk4jQzHC401yMlXo5SWZysMPwaAHx57g4Ll8UBFfxYHVYkXM4nX0Ef1n0LuldDAoWe5PYLwmjtPrKhS+VF50JkgLR9zCohe8R7itJTAt7umJmMTeSP4DvRylo0hDdnxph7FnCxYM+ykD1MjNqN08Htg90lGIQk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }

}
