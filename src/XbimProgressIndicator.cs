/*
 * The library's own native progress indicator. Module1 only points at it (HandlePointer,
 * InitHandle, Show), so it stays opaque here.
 */
internal struct XbimProgressIndicator
{
}
