/*
 * Strips the parameter that disables quick build from every registered well pump, rainwater
 * harvester, shipyard and vehicle depot prototype during prototype registration. Each prototype's
 * private parameter dictionary is reached through reflection, and the entry keyed by that
 * parameter's type is removed.
 */
using Mafi.Collections;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Buildings.Shipyard;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Entities.Static;
using Mafi.Core.Factory.WellPumps;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;
using System;
using System.Reflection;

namespace Carbon.COI.QuickBuildUnlocked
{
    public sealed class QuickBuildUnlockedMod : DataOnlyMod
    {
        /// <summary>
        /// Built from the namespace with dots turned into hyphens, so
        /// "Carbon.COI.QuickBuildUnlocked" gives "Carbon-COI-QuickBuildUnlocked".
        /// </summary>
        public string Name => GetType().Namespace.Replace('.', '-');

        public int Version => 1;

        public QuickBuildUnlockedMod(ModManifest manifest)
            : base(manifest)
        {
        }

        public override void RegisterPrototypes(ProtoRegistrator registrator)
        {
            RestoreQuickBuildability<WellPumpProto>(registrator.PrototypesDb);
            RestoreQuickBuildability<RainwaterHarvesterProto>(registrator.PrototypesDb);
            RestoreQuickBuildability<ShipyardProto>(registrator.PrototypesDb);
            RestoreQuickBuildability<VehicleDepotProto>(registrator.PrototypesDb);
        }

        private static void RestoreQuickBuildability<TProto>(ProtosDb protosDb)
            where TProto : Proto
        {
            // Looked up on the base Proto rather than TProto, because reflection on a derived type
            // does not return a base type's private fields.
            FieldInfo protoParams = typeof(Proto).GetField("m_params", BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (TProto proto in protosDb.All<TProto>())
            {
                // Prototypes without the parameter are skipped before any reflective read.
                if (!proto.HasParam<DisableQuickBuildParam>())
                    continue;

                Dict<Type, IProtoParam> paramsDict = (Dict<Type, IProtoParam>)protoParams.GetValue(proto);
                // Parameters are keyed by their type, so removing that key drops the flag; the
                // returned bool is discarded.
                _ = paramsDict.Remove(typeof(DisableQuickBuildParam));
            }
        }
    }
}
