namespace CommonData.PushSDK
{
    using CommonData.Devices;
    using CommonData.PushSDK.BioData;
    using Configuration.Common;
    using Shared.Common;
    using Shared.Common.ThreadSafe;
    using Shared.Common.Extensions;
    using ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class to represent the HybridData structure
    /// Source format:  [data1][\n][data2][\n][data3]
    ///                  \                         /
    ///                   multiple custom biometric data
    /// </summary>
    public class HybridIdentification : ThreadSafeCollection<MultiBio>, ICloneable
    {
        /// <summary>
        /// Separator between MultiBio entries in the text form used by ToString and by both
        /// implicit conversions.
        /// </summary>
        private const char NewLine = '\n';

        /// <summary>
        /// Prevents a default instance of the <see cref="HybridIdentification"/> class from being created.
        /// </summary>
        private HybridIdentification()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="MultiBio"/> with the specified MultiBio type.
        /// </summary>
        /// <value>
        /// The <see cref="MultiBio"/>.
        /// </value>
        /// <param name="multiBioType">Type of the MultiBio.</param>
        /// <param name="multiBioSubType">Type of the multi bio sub.</param>
        /// <param name="addOnEmpty">[CAUTION] Only works in "Get" mode. Determines whether to add a new instance when no instance was found.</param>
        /// <returns>The collection of available multibio's.</returns>
        public MultiBio this[MultiBioType multiBioType, MultiBioSubType multiBioSubType, bool addOnEmpty = true]
        {
            get
            {
                // Lookup uses the type and subtype together as the key; SingleOrDefault assumes
                // there is never more than one entry per pair.
                MultiBio multiBio = this.SafeSingleOrDefault(
                    mb => mb.Type.Equals(multiBioType) && mb.SubType.Equals(multiBioSubType)
                );

                // With addOnEmpty, a miss inserts a fresh MultiBio through the setter, so a read
                // can grow the collection.
                if (multiBio == null && addOnEmpty)
                {
                    multiBio = MultiBio.Create(multiBioType, multiBioSubType);
                    this[multiBioType, multiBioSubType, addOnEmpty: true] = multiBio;
                }

                return multiBio;
            }

            set
            {
                int index = this.SafeIndexOf(mb => mb.Type.Equals(multiBioType) && mb.SubType.Equals(multiBioSubType));

                // On a miss the setter first adds a placeholder, then calls itself again, which
                // now finds the index and replaces the placeholder with the value; the collection
                // is sorted afterwards.
                if (index < 0)
                {
                    this.SafeAddOrUpdate(MultiBio.Create(multiBioType, multiBioSubType));
                    this[multiBioType, multiBioSubType, addOnEmpty: true] = value;

                    this.SafeSort();
                }
                else
                {
                    // Replaces the entry at its position without sorting, since the key, and so
                    // the order, is unchanged.
                    base[index] = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="T:CommonData.PushSDK.MultiBio"/>.
        /// </summary>
        public List<MultiBio> this[MultiBioType multiBioType]
        {
            get
            {
                return this.SafeToList(mb => mb.Type.Equals(multiBioType));
            }

            set
            {
                // Assigning a list stores each item through the pair indexer, whether or not an
                // entry of this type already exists.
                int index = this.SafeIndexOf(mb => mb.Type.Equals(multiBioType));

                if (index < 0)
                {
                    HybridIdentification bioIdentification =
                        Create(new[] { multiBioType }, null);

                    foreach (MultiBio mb in value)
                    {
                        this[multiBioType, mb.SubType] = mb;
                    }

                    this.SafeSort();
                }
                else
                {
                    foreach (MultiBio mb in value)
                    {
                        this[multiBioType, mb.SubType] = mb;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the types of the available multibio's.
        /// </summary>
        /// <value>
        /// The types of the multibio's.
        /// </value>
        public MultiBioType[] Types
        {
            get
            {
                IEnumerable<MultiBioType> types =
                    this.Select(mb => mb.Type).Distinct();

                return types.ToArray();
            }
        }

        /// <summary>Gets an indicator for a transient hybrid-biometric data with no bio-info.</summary>
        public bool IsTransient
        {
            get
            {
                // An empty collection counts as transient, since All is true on no items.
                return this.All(b => b.IsTransient);
            }
        }

        #region CREATORS (OPERATIONS)

        /// <summary>
        /// Finds the hybrid identification that the device supports.
        /// </summary>
        /// <returns>The hybrid identification supported.</returns>
        public static HybridIdentification ServerSupport()
        {
            // Builds a support template for BioData and BioPhoto and sets true only for the bio
            // types that configuration accepts.
            MultiBioType[] resourcesTypes =
                MultiBioTypes(MultiBioType.BioData, MultiBioType.BioPhoto);

            MultiBioSubType[] resourceOperations =
                MultiBioSubTypes(MultiBioSubType.Support);

            HybridIdentification hybridDataSupport =
                Create(resourcesTypes, resourceOperations);

            foreach (MultiBioType mbt in hybridDataSupport.Types)
            {
                foreach (MultiBio mb in hybridDataSupport[mbt])
                {
                    if (!ConfigurationExtensions.IsSupported(mbt, mb.SubType))
                    {
                        LogExtensions.LogInfo($"{mbt}.{mb.SubType} not supported.");

                        continue;
                    }

                    // Keys are copied to a list first because the loop writes back into the same
                    // BioValues dictionary.
                    foreach (BioDataType bioType in mb.BioValues.Keys.ToList())
                    {
                        if (ConfigurationExtensions.IsSupported(bioType, mb.Type))
                        {
                            LogExtensions.LogInfo($"{mbt}.{bioType} supported.");
                            hybridDataSupport[mbt, mb.SubType][bioType] = true;
                        }
                    }
                }
            }

            return hybridDataSupport;
        }

        /// <summary>Instantiates a new hybrid-identification.</summary>
        /// <returns>Created hybrid-identification missing creation authorization.</returns>
        public static HybridIdentification Instantiate()
        {
            return new HybridIdentification();
        }

        /// <summary>Creates a new hybrid-identification.</summary>
        /// <param name="multiBios">Content of multibiometric biodata.</param>
        /// <returns>Created hybrid-identification missing creation authorization.</returns>
        public new static HybridIdentification Create(params MultiBio[] multiBios)
        {
            HybridIdentification identification = Instantiate();

            // Each entry is round-tripped through its string form before being added, so the new
            // instance does not share the caller's objects.
            multiBios.ForEach(mb => identification.Update((MultiBio)mb.AsString()));

            return identification;
        }

        /// <summary>Creates an empty hybrid-identification.</summary>
        /// <param name="multiBioTypes">Type of the multi bio.</param>
        /// <param name="multiBioSubTypes">Type of the multi bio.</param>
        /// <returns>Created hybrid-identification missing creation authorization.</returns>
        public static HybridIdentification Create(MultiBioType[] multiBioTypes, MultiBioSubType[] multiBioSubTypes)
        {
            HybridIdentification identification = Instantiate();

            // Null, empty or a lone None means every type with a positive value, in ascending
            // order.
            multiBioTypes = MultiBioTypes(multiBioTypes);

            foreach (MultiBioType mbt in multiBioTypes)
            {
                // The same rule applies to subtypes: missing subtypes turn into None, which the
                // next call widens to every positive subtype.
                multiBioSubTypes = multiBioSubTypes?.Any() != true ?
                    MultiBioSubTypes(MultiBioSubType.None) : multiBioSubTypes;

                multiBioSubTypes = MultiBioSubTypes(multiBioSubTypes);

                foreach (MultiBioSubType mst in multiBioSubTypes)
                {
                    Type subTypeEnumType = mst.Labeled().Type;
                    MultiBio multiBioModel = new MultiBio(mbt, mst, subTypeEnumType);

                    // Uses the unsafe add because the instance is new and not yet visible to other
                    // threads.
                    identification.UnsafeAddOrUpdate(multiBioModel);
                }
            }

            return identification;
        }

        /// <summary>
        /// Handles the types of the multi bio.
        /// </summary>
        /// <param name="multiBioTypes">The multi bio types.</param>
        /// <returns>Returns the corrected data.</returns>
        public static MultiBioType[] MultiBioTypes(params MultiBioType[] multiBioTypes)
        {
            bool isEmpty =
                multiBioTypes?.Any() != true ||
                multiBioTypes.Length == 1 && multiBioTypes.Single() == MultiBioType.None;

            if (isEmpty)
            {
                multiBioTypes =
                    EnumExtensions.ToEnumerable<MultiBioType>(e => e.GetHashCode() > 0).OrderBy(e => e).ToArray();
            }

            return multiBioTypes;
        }

        /// <summary>
        /// Handles the types of the multi bio sub.
        /// </summary>
        /// <param name="multiBioSubTypes">The multi bio sub types.</param>
        /// <returns>Returns the corrected data.</returns>
        public static MultiBioSubType[] MultiBioSubTypes(params MultiBioSubType[] multiBioSubTypes)
        {
            // Null or empty input returns the full subtype list by calling itself with None, which
            // the branch below widens.
            if (multiBioSubTypes?.Any() != true)
            {
                return MultiBioSubTypes(MultiBioSubType.None);
            }
            else if (multiBioSubTypes.Length == 1 && multiBioSubTypes.Single() == MultiBioSubType.None)
            {
                multiBioSubTypes =
                    EnumExtensions.ToEnumerable<MultiBioSubType>(e => e.GetHashCode() > 0).OrderBy(e => e).ToArray();
            }

            return multiBioSubTypes;
        }

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Determines whether [is supported] [the specified multi bio type].
        /// </summary>
        /// <param name="multiBioType">Type of the multi bio.</param>
        /// <param name="bioType">Type of the bio.</param>
        /// <param name="bioVersion">The bio version.</param>
        /// <returns>
        ///   <c>true</c> if [is supported] [the specified multi bio type]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSupported(MultiBioType multiBioType, BioDataType bioType, Devices.Version bioVersion = null)
        {
            bool isSupported =
                ConfigurationExtensions.IsSupported(bioType, multiBioType);

            bool isVersionSupported =
                this.IsSupported(bioType, bioVersion);

            return isSupported && isVersionSupported;
        }

        /// <inheritdoc cref="HybridIdentification.IsSupported(MultiBioType, BioDataType, Devices.Version)"/>
        public bool IsSupported(BioDataType bioType, Devices.Version bioVersion)
        {
            // With no version to check, the type counts as supported.
            if (bioVersion is null)
            {
                return true;
            }

            Devices.Version version = this[MultiBioType.BioVersion, MultiBioSubType.Version]?.BioValues[bioType] as Devices.Version;

            // When no version is stored for this bio type, the requested version is compared with
            // itself and passes.
            version = version ?? bioVersion;

            return bioVersion >= version;
        }

        /// <summary>
        /// Update the current instance with the specified identification (partially or fully).
        /// </summary>
        /// <param name="identification">Fully or partial identificatin content.</param>
        /// <param name="disposeAfter">[CAUTION] When true, auto disposes the parameter-identification. Recomended for auto-garbage collection.</param>
        public void Update(HybridIdentification identification, bool disposeAfter = true)
        {
            // A null, empty or fully transient source changes nothing.
            if (identification is null || !identification.Any() || identification.IsTransient)
            {
                return;
            }

            foreach (MultiBio mb in identification)
            {
                this.SafeApplyAction(mb, Update, false);
            }
        }

        /// <inheritdoc cref="HybridIdentification.Update(HybridIdentification, bool)"/>
        public void Update(params MultiBio[] multiBios)
        {
            if (multiBios is null || !multiBios.Any())
            {
                return;
            }

            // Transient entries are dropped only when this instance already holds real data, so an
            // empty or transient one can still take a template.
            if (!this.SafeAll(b => b.IsTransient))
            {
                if (multiBios.All(b => b.IsTransient))
                {
                    return;
                }
            }

            foreach (MultiBio mb in multiBios)
            {
                this.SafeApplyAction(mb, Update, false);
            }
        }

        /// <inheritdoc cref="HybridIdentification.Update(HybridIdentification, bool)"/>
        public void Update(MultiBio multiBio)
        {
            if (multiBio is null)
            {
                return;
            }

            // A transient entry never replaces an existing one; this read also adds an empty slot
            // for the pair if it is missing.
            if (this[multiBio.Type, multiBio.SubType] != null && multiBio.IsTransient)
            {
                return;
            }

            this[multiBio.Type, multiBio.SubType] = multiBio;
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Join(NewLine.ToString(), this.SafeSelect(mb => mb.ToString()));
        }

        #endregion

        #region Operators

        /// <summary>
        /// Performs an implicit conversion from <see cref="CommonData.PushSDK.MultiBio"/> to <see cref="string"/>.
        /// </summary>
        /// <param name="identification">The multibio.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator string(HybridIdentification identification)
        {
            /*
             * WARNING: This operation don't turn BioContent values into 'Base64String' format
             * because the production SDK needs '#multiple_biometric_structure#[][][]'!
             * 
             * This format is supported by all legacy products, which arise from 'Access SDK'.
             * 
             * Don't change anything, API 5 affected!
             */

            return string.Join(NewLine.ToString(), identification.SafeSelect(MultiBioExtensions.AsString));
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="string"/> to <see cref="CommonData.PushSDK.MultiBio"/>.
        /// </summary>
        /// <param name="hybridData">The formatted bio data string.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator HybridIdentification(string hybridData)
        {
            /*
             * WARNING: This operation reads the orignal content of 'MultiBioData' 
             * with the format 'Mulitple_biometric_structure[][][]'
             */

            string[] rawMultibiometricData =
                hybridData.Split(NewLine);

            // Every line becomes a MultiBio, so an empty line in the input still produces an
            // entry.
            HybridIdentification identification =
                Instantiate();

            identification.SafeAddRange(
                rawMultibiometricData.Select(raw => (MultiBio)raw)
            );

            return identification;
        }
        #endregion

        #region Cloneable

        /// <summary>
        /// Creates a new object that is a deep copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a deep copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The copy is made through the string form of each entry in Create, so it shares no
            // MultiBio objects with this instance.
            return Create(this.ToArray());
        }

        /// <summary>
        /// Gets a cloned-copy of the current instance.
        /// </summary>
        /// <returns>The new instance as cloned content.</returns>
        public HybridIdentification AsCloned()
        {
            return this.Clone<HybridIdentification>();
        }

        #endregion
    }
}
