/*
 * Holds what is known about a discovered device (model enum, raw platform and model strings,
 * software type) and derives from the model whether commands may be sent and whether the device
 * must be asked for its info. Subclasses supply the family through GetFamily and may add
 * DoModelSpecificLogic.
 */
using PushSDK.Homologation;
using Shared.Common;
using System;
using System.Linq;

namespace PushSDK.Homologation
{
	public interface ISDKDiscoverable
	{
		bool CanSendCommands { get; set; }
		bool MustAskForInfo { get; set; }
		SoftwareType Software { get; set; }
		void DoModelSpecificLogic();
	}

	public abstract class SDKDiscoverable : ISDKDiscoverable
	{
		private const int NotMustAskDefault = -1;
		private const int NotCanSendDefault = 0;

		protected Enum m_deviceModel;
		protected string m_concretePlatform;
		protected string m_concreteModel;
		private Enum m_notCandSendValue;
		private Enum m_notMustAskInfoValue;
		protected bool m_canSendCommands;
		protected bool m_mustAskForInfo;
		private SoftwareType m_softwareType;

		protected abstract Enum GetFamily();

		protected SDKDiscoverable(
			SoftwareType softwareType,
			Enum notCanSendValue,
			Enum notMustAskInfoValue)
		{
			m_softwareType = softwareType;
			// Model starts at the cannot-send value, so CanSendCommands is false until a real
			// model is assigned.
			m_deviceModel = notCanSendValue;
			m_notCandSendValue = m_deviceModel;
			m_notMustAskInfoValue = notMustAskInfoValue;
			// Starting true makes MustAskForInfo report true until the setter stores false,
			// because MustAskInfo ORs in this field.
			m_mustAskForInfo = true;
		}

		/// <summary>
		/// Uses the defaults: a model of value 0 (Undefined) cannot send, and one of value -1
		/// (Unknown) must be asked for its info.
		/// </summary>
		protected SDKDiscoverable(SoftwareType softwareType)
			: this(softwareType, (CloudDeviceModel)NotCanSendDefault, (CloudDeviceModel)NotMustAskDefault)
		{
		}

		public virtual Enum Model {
			get => m_deviceModel;
			set => m_deviceModel = value;
		}
		public virtual string ConcretePlatform {
			get => m_concretePlatform;
			set => m_concretePlatform = value;
		}
		public virtual string ConcreteModel {
			get => m_concreteModel;
			set => m_concreteModel = value;
		}

		public Enum Family => GetFamily();

		/// <summary>
		/// The getter recomputes from CanSend and overwrites whatever was last set.
		/// </summary>
		public virtual bool CanSendCommands {
			get {
				m_canSendCommands = CanSend();
				return m_canSendCommands;
			}

			set => m_canSendCommands = value;
		}
		public virtual bool MustAskForInfo {
			get {
				m_mustAskForInfo = MustAskInfo();
				return m_mustAskForInfo;
			}

			set => m_mustAskForInfo = value;
		}

		public SoftwareType Software {
			get => m_softwareType;
			set => m_softwareType = value;
		}

		public virtual void DoModelSpecificLogic() { }

		/// <summary>
		/// Enum hash codes come from the underlying value, so any Model equal in value to either
		/// stored value is refused; with the defaults, any model of value 0 or -1 cannot send. A
		/// null Model falls back to the cannot-send value.
		/// </summary>
		protected virtual bool CanSend()
		=> !new[] {
			m_notCandSendValue.GetHashCode(),
			m_notMustAskInfoValue.GetHashCode()
			}.Contains((Model ?? m_notCandSendValue).GetHashCode());

		/// <summary>
		/// After MustAskForInfo is set to false: Model Unknown (-1) cannot send and equals the
		/// must-ask value, giving true; Model Undefined (0) cannot send but is not that value,
		/// giving false. The getter stores the result, so a true result stays until set false
		/// again.
		/// </summary>
		protected virtual bool MustAskInfo()
		{
			var modelIsMeet = CanSend();

			var modelIsNotValid = Model == null
				|| Equals(Model, m_notMustAskInfoValue);

			return m_mustAskForInfo
				|| (!modelIsMeet
				&& modelIsNotValid);
		}
	}
}
