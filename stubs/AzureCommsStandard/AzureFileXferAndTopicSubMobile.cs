// Stand-in for AzureCommsStandard, the cloud file transfer and topic transport. Nothing crosses a
// network here: every circle lives on this one device.
namespace AzureCommsStandard
{
    public class AzureFileXferAndTopicSubMobile
    {
    }
}
