// Stands in for Captain of Industry's Mafi types and does the game's part.
using Carbon.COI.QuickBuildUnlocked;
using Mafi.Collections;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Buildings.Shipyard;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Entities.Static;
using Mafi.Core.Factory.WellPumps;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using System;
using System.Collections.Generic;
using System.Linq;

// Marks four building protos with DisableQuickBuildParam, registers them, lets
// QuickBuildUnlockedMod.RegisterPrototypes process the registrator, then prints the mod's name and
// version and whether each proto still carries the param.
var registrator = new ProtoRegistrator();
foreach (Proto proto in new Proto[] { new WellPumpProto(), new RainwaterHarvesterProto(), new ShipyardProto(), new VehicleDepotProto() })
{
    proto.AddParam(new DisableQuickBuildParam());
    registrator.PrototypesDb.Add(proto);
}
var mod = new QuickBuildUnlockedMod(new ModManifest());
mod.RegisterPrototypes(registrator);
Console.WriteLine($"{mod.Name} v{mod.Version}");
foreach (Proto proto in registrator.PrototypesDb)
{
    Console.WriteLine($"{proto.GetType().Name}: quick build {(proto.HasParam<DisableQuickBuildParam>() ? "disabled" : "enabled")}");
}

namespace Mafi.Collections
{
    public class Dict<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace Mafi.Core.Prototypes
{
    public interface IProtoParam
    {
    }

    public abstract class Proto
    {
        private Dict<Type, IProtoParam> m_params = new();

        public bool HasParam<T>() where T : IProtoParam => m_params.ContainsKey(typeof(T));

        public void AddParam(IProtoParam param) => m_params[param.GetType()] = param;
    }

    public class ProtosDb : List<Proto>
    {
        public IEnumerable<T> All<T>() where T : Proto => this.OfType<T>();
    }
}

namespace Mafi.Core.Mods
{
    public class ModManifest
    {
    }

    public class ProtoRegistrator
    {
        public ProtosDb PrototypesDb { get; } = new();
    }

    public abstract class DataOnlyMod
    {
        protected DataOnlyMod(ModManifest manifest)
        {
        }

        public abstract void RegisterPrototypes(ProtoRegistrator registrator);
    }
}

namespace Mafi.Core.Entities.Static
{
    public class DisableQuickBuildParam : IProtoParam
    {
    }
}

namespace Mafi.Core.Factory.WellPumps
{
    public class WellPumpProto : Proto
    {
    }
}

namespace Mafi.Core.Buildings.RainwaterHarvesters
{
    public class RainwaterHarvesterProto : Proto
    {
    }
}

namespace Mafi.Core.Buildings.Shipyard
{
    public class ShipyardProto : Proto
    {
    }
}

namespace Mafi.Core.Buildings.VehicleDepots
{
    public class VehicleDepotProto : Proto
    {
    }
}
