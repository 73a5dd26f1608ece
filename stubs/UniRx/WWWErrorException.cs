// Stand-in for UniRx's WWWErrorException (the error of a failed WWW request; the code only tests for it).
using System;

namespace UniRx
{
    public class WWWErrorException : Exception
    {
    }
}
