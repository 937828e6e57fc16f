/*
 * The library's own native progress indicator. Module1 only points at it (goe, gog, gpw), so it
 * stays opaque here.
 */
internal struct XbimProgressIndicator
{
}
