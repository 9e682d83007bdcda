using System;
using Cytebex.POC.Common.POCT1BaseConnector;
using Xunit;

namespace Cytebex.Tests
{
    // The list CRC that a POCT1 device compares against its own copy of the operator, patient and
    // reagent lists before it asks for a new download.
    public class POCT1ListCrcTests
    {
        [Fact]
        public void ListCrcIsCrc16CcittOfTheUtf8Text()
        {
            Assert.Equal((ushort)0x29B1, CRC16CCITT.Calculate("123456789"));
            Assert.NotEqual(CRC16CCITT.Calculate("OP1,OP2"), CRC16CCITT.Calculate("OP2,OP1"));
        }

        [Fact]
        public void EmptyListTextIsRefused()
        {
            Assert.Throws<Exception>(() => CRC16CCITT.Calculate(""));
        }
    }
}
