/*
 * Loads every protobuf file descriptor of the assembly that holds PWebModuleResponse. It finds
 * each class ending in Reflection that has a static FileDescriptor Descriptor, and requires the
 * named files to be among them. For every file, each import must resolve, and each message's CLR
 * type must point back at the same descriptor with an accessor for every field. Last, every
 * concrete IMessage type's descriptor must name that type.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using SolreTec.Internal.Proto.GalleNo;
using Xunit;

namespace Tests
{
    public class ProtocolTests
    {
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
                // A raw import that does not resolve leaves the resolved list shorter than the one
                // in the proto.
                Assert.Equal(file.ToProto().Dependency.Count, file.Dependencies.Count);
                // Map entry messages are skipped, as map fields have no generated class of their
                // own.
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
            // Yields each message before its nested types, recursing to any depth.
            return messages.SelectMany(m => new[] { m }.Concat(AllMessages(m.NestedTypes)));
        }
    }
}
