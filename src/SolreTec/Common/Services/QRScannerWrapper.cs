/*
 * An empty class with no fields or methods of its own.
 */
namespace SolreTec.Common.Services
{
    public class QRScannerWrapper
    {
    }
}
