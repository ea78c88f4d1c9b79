// Stand-in for the library's hidden-string lookup. It decodes nothing: each offset gives a
// placeholder shaped as a GUID, so that callers' new Guid(...) parses; captions show placeholders.
using System;

namespace Localization;

public static class StringLookup
{
    public static string CAJFBXdvGE(int offset) => new Guid(offset, 0, 0, new byte[8]).ToString();
}
