/*
 * Checks the address rules that saving and the field suggestions rest on, using fixed inputs and
 * expected results.
 */
using FenroFen;
using Xunit;

/// <summary>
/// The address rules that saving and suggesting rest on
/// </summary>
public class IPHelperTests
{
    [Fact]
    public void AnOctetIsDigitsOnlyAndTheSubnetFollowsItsClass()
    {
        Assert.False(IPHelper.isValidIP(" 10.0.0.5"));
        Assert.Equal("", IPHelper.GetSubnetForIpAddress("+10.0.0.5"));
        Assert.Equal("255.0.0.0", IPHelper.GetSubnetForIpAddress("127.0.0.1"));
        Assert.Equal("255.255.0.0", IPHelper.GetSubnetForIpAddress("191.0.0.1"));
        Assert.Equal("255.255.255.0", IPHelper.GetSubnetForIpAddress("192.0.0.1"));
    }

    [Fact]
    public void AddressForPCWrapsBelow255()
    {
        // Gateway .244 gives .254, but .245 gives .235 rather than going past .254.
        Assert.Equal("10.0.0.254", IPHelper.GetIpAddressForPC("10.0.0.244"));
        Assert.Equal("10.0.0.235", IPHelper.GetIpAddressForPC("10.0.0.245"));
    }

    [Fact]
    public void SameNetworkComparesTheOctetsOfTheClass()
    {
        // The number of octets compared follows the class: one for 10, two for 172, three for 192.
        // A three-part address never matches.
        Assert.True(IPHelper.ipAddressesHaveSameNetwork("10.1.2.3", "10.9.9.9"));
        Assert.True(IPHelper.ipAddressesHaveSameNetwork("172.16.1.1", "172.16.9.9"));
        Assert.False(IPHelper.ipAddressesHaveSameNetwork("172.16.1.1", "172.17.1.1"));
        Assert.False(IPHelper.ipAddressesHaveSameNetwork("192.168.1.1", "192.168.2.1"));
        Assert.False(IPHelper.ipAddressesHaveSameNetwork("10.1.2.3", "10.1.2"));
    }
}
