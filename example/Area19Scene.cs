// Scene 3, Area_19: the shared level (BuildLevel) with zombies and the archer's health. Nothing in the
// game spawns zombies from LevelConfigurationArea19, so each level's path prefab (Area19_L_n_Path,
// spawned by BuildSceneEnv from the layout) holds that level's zombies, as a Unity prefab would.
using System;
using System.Collections.Generic;
using System.Linq;
using PathCreation;
using PathCreation.Examples;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The order matters: level n's NormalZombies list takes the first n + 1 types, while
        /// RegisterArea19Path cycles through all four by index. For example, level 1 lists Zombi
        /// and ZombiTalbetia.
        /// </summary>
        static readonly Type[] normalZombis = { typeof(Zombi), typeof(ZombiTalbetia), typeof(ZombiFensalix), typeof(ZombiMonitor) };
        /// <summary>
        /// One cached configuration per level number, 0 to 8. Area19Configuration indexes it
        /// directly, so a level number outside that range throws IndexOutOfRangeException.
        /// </summary>
        static readonly LevelConfigurationArea19[] area19Configurations = new LevelConfigurationArea19[9];
        /// <summary>
        /// The material shared by every zombie. Being null also marks that the zombie prefabs have
        /// not yet been registered with Addressables.
        /// </summary>
        static Material zombiSkin;

        static void BuildArea19()
        {
            Transform hud = BuildLevel();
            GameObject health = Build.Ui("ArcherHealth", hud, typeof(ArcherHealthComponent), typeof(ArcherHealthController));
            Slider bar = Build.Ui("HealthBar", health.transform, typeof(Slider), typeof(SliderComponent)).GetComponent<Slider>();
            bar.maxValue = 100;
            bar.value = 100;
            Image fill = Build.Ui("HealthFill", bar.transform, typeof(Image)).GetComponent<Image>();
            fill.color = Color.green;
            bar.GetComponent<SliderComponent>().Set("fill", fill);
            Build.Ui("BloodShade", health.transform, typeof(Image), typeof(HealthBloodShade)).GetComponent<Image>().color = new Color(1, 0, 0, 0);
            // The key is a type name, which matches the keys Area19Configuration registers for the
            // zombie prefabs.
            Build.Make("AddressableZombi", null, typeof(InstanceAddressableAA)).GetComponent<InstanceAddressableAA>().refe = new AssetReference(nameof(ZombiMonitor));

            // The game never asks its configuration for the zombies; the scene does, so the loads run.
            LevelConfigurationArea19 configuration = ArcheryAppData.ArcheryData.Instance?.GetLevelRequiredData()?.LevelConfigurationArea19;
            // The ?. chain leaves this null when ArcheryData has no instance or no level data, and
            // then no zombie lists are requested.
            if (configuration != null)
            {
                configuration.GetNormalZombies();
                configuration.GetPowerFulZombis();
            }
        }

        /// <summary>The zombie configuration of Area_19 level levelNo (LevelRequiredData.LevelConfigurationArea19).</summary>
        internal static LevelConfigurationArea19 Area19Configuration(int levelNo)
        {
            // A second call for the same level returns the cached object, so each level's path is
            // registered only once.
            if (area19Configurations[levelNo] != null)
                return area19Configurations[levelNo];
            // The first call creates the material before it registers prefabs for the four normal
            // types plus ZombiVellalio under their type names. Any zombie MakeZombi builds then
            // gets this material. With no parent, speed 0 and start 0, those prefabs sit at (8, 0,
            // 12).
            if (zombiSkin == null)
            {
                zombiSkin = new Material { name = "ZombiSkin" };
                foreach (Type type in normalZombis.Append(typeof(ZombiVellalio)))
                    Addressables.Register(type.Name, EngineLoop.BuildPrefab(() => MakeZombi(type, null, 0, 0)));
            }
            var configuration = ScriptableObject.CreateInstance<LevelConfigurationArea19>();
            configuration.name = "LevelConfigArea19_" + levelNo;
            // The counts follow the level with integer division. Level 0 gives 1 normal, 1
            // powerful and speed 1.5. Level 3 gives 4, 2 and 2.25. Level 8 gives 9, 5 and 3.5.
            // NormalZombies stops at four types, because Take ends at the array's length, but the
            // counts do not.
            configuration.TotalNormalZombiesAttack = levelNo + 1;
            configuration.TotalPowerFullZombiesAttack = levelNo / 2 + 1;
            configuration.PopulateSpeed = 1.5f + levelNo * 0.25f;
            configuration.NormalZombies = normalZombis.Take(levelNo + 1).Select(t => new AssetReference(t.Name)).ToList();
            configuration.PowerFullZombi = new List<AssetReference> { new AssetReference(nameof(ZombiVellalio)) };
            area19Configurations[levelNo] = configuration;
            RegisterArea19Path(levelNo, configuration);
            return configuration;
        }

        /// <summary>
        /// Level n's path (Area19_L_n+1_Path) from 14 units out to 2 units before the archer, its
        /// zombies queued 3 units apart along it: the normal ones first, then the powerful ones.
        /// </summary>
        static void RegisterArea19Path(int levelNo, LevelConfigurationArea19 configuration)
        {
            // The level number is added to the enum value, so level 0 gives Area19_L_1_Path and
            // level 2 gives the value two after it.
            SceneObjectNames name = SceneObjectNames.Area19_L_1_Path + levelNo;
            GameObject path = EngineLoop.BuildPrefab(() =>
            {
                GameObject root = Build.Make(name.ToString(), null, typeof(SceneObject), typeof(PathCreator));
                root.GetComponent<SceneObject>().ObjectName = name;
                // Even levels start on the left (x = -6) and odd ones on the right. The curve
                // passes (±3, 0, 8) on its way to (0, 0, 2).
                float side = levelNo % 2 == 0 ? -6 : 6;
                root.GetComponent<PathCreator>().bezierPath = new BezierPath(new[] { new Vector3(side, 0, 14), new Vector3(side / 2, 0, 8), new Vector3(0, 0, 2) });
                int count = configuration.TotalNormalZombiesAttack + configuration.TotalPowerFullZombiesAttack;
                for (int i = 0; i < count; i++)
                {
                    // Level 5, for example, makes 9 zombies. Indices 0 to 5 cycle Zombi,
                    // ZombiTalbetia, ZombiFensalix, ZombiMonitor, Zombi, ZombiTalbetia, and
                    // indices 6 to 8 are ZombiVellalio.
                    Type type = i < configuration.TotalNormalZombiesAttack ? normalZombis[i % normalZombis.Length] : typeof(ZombiVellalio);
                    // The first zombie starts at distance 0 and each later one 3 units further
                    // back (-3, -6, …), all at the level's speed.
                    MakeZombi(type, root.transform, configuration.PopulateSpeed, -3 * i);
                }
                return root;
            });
            // The key joins the fixed folder with the enum name; level 0, for example, ends in
            // MainNodes/Area19_L_1_Path.
            Resources.Register("SceneObjects/Area_59/MainNodes/" + name, path.GetComponent<SceneObject>());
        }

        /// <summary>A zombie following its parent's path: its body parts (named after the zombie and organ) and blood.</summary>
        static GameObject MakeZombi(Type type, Transform parent, float speed, float start)
        {
            GameObject zombi = Build.Make(type.Name, parent, typeof(Animator), typeof(PathFollower), type);
            // A null parent means an Addressables prefab, which has no path to follow.
            if (parent == null)
                zombi.transform.position = new Vector3(8, 0, 12);
            PathFollower follower = zombi.GetComponent<PathFollower>();
            follower.endOfPathInstruction = EndOfPathInstruction.Stop;
            follower.speed = speed;
            follower.distanceTravelled = start;
            // Power comes from the type's hierarchy, not from the zombie's place in the queue.
            // PowerFulZombi types get PowerFull and 200 health; the others get General and 100.
            bool powerFul = typeof(PowerFulZombi).IsAssignableFrom(type);
            // This finds the component added as type only when that type is Zombi or derives from
            // it.
            zombi.GetComponent<Zombi>()
                .Set("zombiType", powerFul ? ZombiType.PowerFull : ZombiType.General)
                .Set("ZombiesHealth", powerFul ? 200 : 100)
                .Set("material", zombiSkin)
                .Set("textureVerients", new Texture[] { new Texture { name = type.Name + "Skin0" }, new Texture { name = type.Name + "Skin1" } });
            // Each ZombiOrgans value gets its own hit box, named after the zombie type and the
            // organ.
            foreach (ZombiOrgans organ in Enum.GetValues(typeof(ZombiOrgans)))
                Build.Make(type.Name + organ, zombi.transform, typeof(BoxCollider), typeof(ZombiBodyPart)).GetComponent<ZombiBodyPart>().Set("organPart", organ);
            Build.Make(type.Name + "Blood", zombi.transform, typeof(ZombiBlood));
            return zombi;
        }
    }
}
