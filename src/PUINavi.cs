/*
 * Navigator marker on the world map. Create instantiates the Navi prefab from Resources and adds
 * this component, and setting motion fires the matching animator trigger. The animator and
 * transform are looked up once and then cached.
 */
using UnityEngine;

public class PUINavi : PUIBase
{
	public enum E_MOTION
	{
		MoveLeft,
		MoveRight,
		Arrived,
		
		Total,
	};
	
	public int nowStageIndex         { get; set; }
	
	private Animator        m_animator;
	public Animator         animator
	{
		get
		{
			if ( null == m_animator )
			{
				// Searches this object and its children; the result is cached after the first
				// non-null find.
				m_animator = GetComponentInChildren<Animator>();
			}
			
			return m_animator;
		}
	}
	
	/// <summary>
	/// Starts at Total so the first real motion always differs and fires its trigger.
	/// </summary>
	private E_MOTION        m_eMotion = E_MOTION.Total;
	public  E_MOTION        motion
	{
		set
		{
			// Setting the same motion again does nothing, so a trigger fires only on change; Total
			// records the value but fires none.
			if( this.m_eMotion != value )
			{
				this.m_eMotion = value;
				
				switch( value )
				{
				case E_MOTION.MoveLeft : 
					this.animator.SetTrigger( "Navi Move (Left)" );
					break;
				case E_MOTION.MoveRight :
					this.animator.SetTrigger( "Navi Move (Right)" );
					break;
				case E_MOTION.Arrived :
					this.animator.SetTrigger( "Navi Arrived" );
					break;
				}
			}
		}
	}
	
	private Transform m_tmCache;
	public Transform tmCache
	{
		get
		{
			if (null == m_tmCache)
			{
				this.m_tmCache = this.transform;
			}
			
			return this.m_tmCache;
		}
	}
	
	public static PUINavi Create()
	{
		GameObject go = Instantiate( Resources.Load( "Prefabs/Worldmap/Navi" ) ) as GameObject;
		PUINavi script = go.AddComponent<PUINavi> ();
		
		return script;
	}
}
