using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using SolreTec.Internal.Proto.GalleNo;
using Xunit;
using ZalmeNo.Internal.Proto.Stellar;

namespace Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void WebPiggyResponseWithBalancesSurvivesSerialiseAndParse()
        {
            var place = new PPiggyPlaceResponse { Place = 2, Status = PPiggyPlaceStatus.Complete, Bet = 100, Win = 250, EnergyPercent = 40 };
            place.StarsCountPerBet.Add(100, 3);
            place.StarsCountPerBet.Add(200, 1);
            var response = new PWebModuleResponse
            {
                Trx = "trx-7",
                Balance = new PWebBalance { Credits = 1500, Currency = "EUR", Place = 2 },
                MultiHandBalances = new PWebMultiHandBalance { Balances = { new PWebBalance { Credits = 700, Place = 1 } } },
                PiggyResponse = new PPiggyResponse { Place = place },
            };

            var parsed = PWebModuleResponse.Parser.ParseFrom(response.ToByteArray());

            Assert.Equal(response, parsed);
            Assert.Equal(3u, parsed.PiggyResponse.Place.StarsCountPerBet[100]);
            Assert.Equal(700, parsed.MultiHandBalances.Balances[0].Credits);
        }

        [Fact]
        public void KenoStateWithItsHistoryParses()
        {
            var state = new PStateKenoHistoryResponse { CurrentState = new PKenoState(), StartStateAt = 10, FinishStateAt = 70, CurrentTime = 40, HistoryCount = 2, Module = "keno" };
            state.History.Add(new PKenoStateResponse { Round = 7, Timestamp = 5, Result = { 3, 14, 15 } });
            state.History.Add(new PKenoStateResponse { Round = 8, Timestamp = 65, Result = { 9, 26 } });
            state.Numbers.Add(14, 2);

            var parsed = PStateKenoHistoryResponse.Parser.ParseFrom(state.ToByteArray());

            Assert.Equal(state, parsed);
            Assert.Equal(new[] { 9, 26 }, parsed.History[1].Result);
            Assert.Equal(2u, parsed.Numbers[14]);
        }

        [Fact]
        public void EveryFileDescriptorLoadsAndLinksItsImports()
        {
            var assembly = typeof(PWebModuleResponse).Assembly;
            var files = assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Reflection") && t.GetProperty("Descriptor")?.PropertyType == typeof(FileDescriptor))
                .ToDictionary(t => t.Name, t => (FileDescriptor)t.GetProperty("Descriptor").GetValue(null));

            foreach (var name in new[] { "GalleNoMainReflection", "GalleNoModuleReflection", "GalleNoCashdeskReflection", "StellarEventsReflection", "StellarCommonReflection", "StellarClientReflection", "PhttpReflection" })
                Assert.Contains(name, files.Keys);
            foreach (var file in files.Values)
            {
                Assert.Equal(file.ToProto().Dependency.Count, file.Dependencies.Count);
                foreach (var message in AllMessages(file.MessageTypes).Where(m => m.GetOptions()?.MapEntry != true))
                {
                    // The class that holds the message (generated or of the first commit) points back at it,
                    // and every field binds to its property.
                    Assert.Same(message, message.ClrType.GetProperty("Descriptor").GetValue(null));
                    foreach (var field in message.Fields.InDeclarationOrder())
                        Assert.NotNull(field.Accessor);
                }
            }
            var messages = assembly.GetTypes().Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract);
            foreach (var type in messages)
                Assert.Equal(type, ((MessageDescriptor)type.GetProperty("Descriptor").GetValue(null)).ClrType);
        }

        private static IEnumerable<MessageDescriptor> AllMessages(IEnumerable<MessageDescriptor> messages)
        {
            return messages.SelectMany(m => new[] { m }.Concat(AllMessages(m.NestedTypes)));
        }
    }
}
