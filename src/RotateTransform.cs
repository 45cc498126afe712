/*
 * Rotates the listed transforms around Z, either with a DOTween tween to a fixed angle or with a
 * coroutine that turns forward and then back by a fixed step per frame. That step uses deltaTime,
 * which is the live frame time until 100 frames have been sampled after a one-second wait, and
 * their average after that. Only one forward-and-back rotation runs at a time: starting another
 * one puts the running transform back to its start rotation and stops the coroutine by name. Start
 * fills the arrays, so the rotation methods need it to have run first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 旋转//方便对Transform的旋转
/// </summary>
public class RotateTransform : MonoBehaviour
{
	public Transform[] Transform;
	
	private Vector3[] vec;

	private Quaternion[] initRotation;
	
	private CoroutineDataBox coroutineDataBox;
	
	/// <summary>
	/// Number of frames averaged into deltaTime.
	/// </summary>
	private const int samplingCount = 100;
	
	private float deltaTime;
	private int currentSamplingCount;
	private float[] deltaTimeSample;
	
	void Start()
	{
		vec = new Vector3[Transform.Length];
		initRotation = new Quaternion[Transform.Length];
		deltaTimeSample = new float[samplingCount];
		
		coroutineDataBox = new CoroutineDataBox();
		
		for( int i = 0; i < Transform.Length; ++i )
		{
			initRotation[i] = Transform[i].rotation;
		}
		
		StartCoroutine( SamplingDeltaTime() );
	}
	
	IEnumerator SamplingDeltaTime()
	{
		// Sampling starts one second in, so frames from the first second are left out of the
		// average.
		yield return Yielders.GetWaitForSeconds( 1f );
		
		for( int i = 0; i < samplingCount; ++i )
		{
			yield return null;
			deltaTimeSample[i] = Time.deltaTime;
			// On the last sample this reaches samplingCount - 1 (99), the value RotateWithBack
			// checks to decide whether sampling is over.
			currentSamplingCount = i;
		}
		
		// RotateWithBack may have set a live frame time meanwhile; the average starts from zero.
		deltaTime = 0;
		for( int i = 0; i < samplingCount; ++i )
		{
			deltaTime += deltaTimeSample[i];
		}
		deltaTime /= samplingCount;
	}
	
	/// <summary>
	/// 旋转至多少度
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="degree">Degree.</param>
	/// <param name="duration">Duration.</param>
	public void Rotate( int index, float degree, float duration )
	{
		Transform[index].DORotate( new Vector3( 0, 0, degree ), duration );
	}
	
	/// <summary>
	/// 向前旋转再返回
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="degree">Degree.</param>
	/// <param name="forwardDuration">Forward duration.</param>
	/// <param name="backDuration">Back duration.</param>
	/// <param name="transformIsOverturned">If set to <c>true</c> transform is overturned.</param>
	public void RotateWithBack( int index, float degree, float forwardDuration, float backDuration, bool transformIsOverturned = false )
	{
		// Until sampling is over, the current frame's delta is used as the step time.
		if( currentSamplingCount < samplingCount - 1 )
		{
			deltaTime = Time.deltaTime;
		}
		
		// The coroutine counts backDuration down through this same box, so a value above zero
		// means a rotation is still in progress.
		if( coroutineDataBox.backDuration > 0 )
		{
			// A rotation still running is put back to its start before it is stopped.
			Transform[coroutineDataBox.index].rotation = coroutineDataBox.transformIsOverturned ? Quaternion.Euler( new Vector3( 0, 0, - ( initRotation[coroutineDataBox.index].eulerAngles.z ) ) ) : initRotation[coroutineDataBox.index];
		}
		// Stopping by string name works because the coroutine is started with its name as a string
		// below.
		StopCoroutine("rotateWithBack");
		if( transformIsOverturned )
		{
			// An overturned transform starts at the mirrored Z angle: an initial Z of 30 degrees
			// gives -30.
			Transform[index].rotation = Quaternion.Euler( new Vector3( 0, 0, - ( initRotation[index].eulerAngles.z ) ) );
		}
		else
		{
			Transform[index].rotation = initRotation[index];
		}
		coroutineDataBox.Clear();
		coroutineDataBox.index = index;
		coroutineDataBox.degree = degree;
		coroutineDataBox.forwardDuration = forwardDuration;
		coroutineDataBox.backDuration = backDuration;
		coroutineDataBox.transformIsOverturned = transformIsOverturned;
		StartCoroutine( "rotateWithBack", coroutineDataBox );
	}
	
	IEnumerator rotateWithBack( CoroutineDataBox coroutineDataBox )
	{
		// Per-frame step = degree / forwardDuration * deltaTime. For example, 90 degrees over 0.5
		// s at 0.02 s per frame gives 3.6 degrees per frame for 25 frames. The loops count down by
		// this fixed deltaTime, not by real time.
		vec[coroutineDataBox.index] = new Vector3( 0, 0, coroutineDataBox.degree / coroutineDataBox.forwardDuration * deltaTime );
		while( coroutineDataBox.forwardDuration > 0 )
		{
			coroutineDataBox.forwardDuration -= deltaTime;
			Transform[coroutineDataBox.index].Rotate( vec[coroutineDataBox.index] );
			yield return null;
		}
		
		// The back phase turns by the same total degree at its own rate, so the net turn is close
		// to zero.
		vec[coroutineDataBox.index] = new Vector3( 0, 0, coroutineDataBox.degree / coroutineDataBox.backDuration * deltaTime );
		while( coroutineDataBox.backDuration > 0 )
		{
			coroutineDataBox.backDuration -= deltaTime;
			Transform[coroutineDataBox.index].Rotate( -vec[coroutineDataBox.index] );
			yield return null;
		}
		
		// Snapping to the exact start rotation removes what the fixed steps leave over.
		if( coroutineDataBox.transformIsOverturned )
		{
			Transform[coroutineDataBox.index].rotation = Quaternion.Euler( new Vector3( 0, 0, - ( initRotation[coroutineDataBox.index].eulerAngles.z ) ) );
		}
		else
		{
			Transform[coroutineDataBox.index].rotation = initRotation[coroutineDataBox.index];
		}
	}
	
	// 用临时变量传递参数
	class CoroutineDataBox
	{
		/// <summary>
		/// A single instance of this box is reused for every call and shared with the running
		/// coroutine, which counts its durations down.
		/// </summary>
		public int index;
		public float degree;
		public float forwardDuration;
		public float backDuration;
		public bool transformIsOverturned;
		
		public void Clear()
		{
			index = 0;
			degree = 0;
			forwardDuration = 0;
			backDuration = 0;
			transformIsOverturned = false;
		}
	}
}
