/*
 * Declares enumerations for particle animation, localization sections, wave ripples, multiplayer
 * connection and messaging, time categories and navigation transitions. Several of them give one
 * value a second name, so the two names compare equal.
 */
using UnityEngine;

//SFParticleSystemAnimation
public enum SFParticleEmitterSetAnimationType
{
	None,
	
	EmissionReduction,
	SizeReduction

}//enum SFParticleEmitterSetAnimationType

//SFParticleSystemAnimation
public enum SFParticleSystemSetAnimationType
{
	None,
	
	EmissionReduction,
	SizeReduction

}//enum SFParticleSystemSetAnimationType

//SFLocalization
public enum SFLocalizationSection
{
	Menu,
	Tutorial,
	Gameplay,

}//enum SFLocalizationSection

//SFGamePreferencesSetAnimation
public enum SFWaveRippleType
{
	None,
	Cone,
	Sine,
	HemiSphere

}//enum SFWaveRippleType

//SFMultiplayerConnectionType
public enum SFMultiplayerConnectionType
{
	None,
	InternalSimulated,
	UnityMasterServer

}//enum SFMultiplayerConnectionType

//SFMultiplayerMode
public enum SFMultiplayerModeType
{
	None,
	Server,
	Client,
	Peer

}//enum SFMultiplayerModeType

//SFMultiplayerMode
public enum SFMultiplayerTransmissionMode
{
	None,
	Reliable,
	Unreliable

}//enum SFMultiplayerTransmissionMode

//SFMultiplayerReservedMode
public enum SFMultiplayerReservedIdType
{
	/// <summary>
	/// Reserved identifiers are explicit and contiguous, running from 211 through 219.
	/// </summary>
	Start 				= 211,
	ReadyForPingTest 	= 212,
	Ping				= 213,
	MultiEvent			= 214,
	WhoIAm				= 215,
	WhoEveryoneIs		= 216,
	ReadyToBegin		= 217,
	Begin				= 218,
	End					= 219,
	/// <summary>
	/// These four are aliases: ControllerReservedStart equals Start at 211 and
	/// ControllerReservedEnd equals End at 219, so ToString on such a value may return either name.
	/// </summary>
	ControllerReservedStart = Start,
	TimeSyncPing = Ping,
	TimeSyncedBegin = Begin,
	ControllerReservedEnd = End

}//SFMultiplayerReservedIdType

//SFTimeType
public enum SFTimeType
{
	None,
	Real,
	General,
	Gameplay,
	Fixed,
	Menu,
	/// <summary>
	/// Alias of Real, sharing its value 1.
	/// </summary>
	RealUnscaled = Real

}//enum SFTimeType

//SFNavigationState
public enum SFNavigationViewControllerState
{
	None,
	PushIn,
	PushOut,
	PopIn,
	PopOut

}//enum SFNavigationViewControllerState

//SFNavigationPushAnimationType
public enum SFNavigationPushAnimationType
{
	None,
	Ignore,
	Default,
	/// <summary>
	/// Alias of Default, sharing its value 2.
	/// </summary>
	UpDownReversible = Default

}//enum SFNavigationPushAnimationType
