/*
 * Map object with two looks, child 0 as the default and child 1 as the cleared one, switched by
 * SetClear; the first Animator and ParticleSystem under the cleared child drive its effect.
 */
using UnityEngine;

public class PUIWorldMapObject : PUIBase
{
	GameObject	m_goDefault = null;
	GameObject	m_goClear = null;
	Animator	m_animatorClear = null;
	ParticleSystem m_particle = null;
	string		m_strTrigger = string.Empty;

	public override void Awake()
	{
		base.Awake();
		
		Transform tmCache = this.transform;
		m_goDefault = tmCache.GetChild(0).gameObject;
		m_goClear = tmCache.GetChild(1).gameObject;
		m_animatorClear = m_goClear.GetComponentInChildren<Animator>();
		m_particle = m_goClear.GetComponentInChildren<ParticleSystem>();
	}
	
	void OnEnable()
	{
		// Replays the stored stay trigger whenever the object is enabled again, such as after
		// viewport culling, so the cleared animation state comes back.
		if (null != m_animatorClear && !string.IsNullOrEmpty(m_strTrigger))
		{
			m_animatorClear.SetTrigger(m_strTrigger);
		}
	}

	public void SetClear(bool IsClear, bool IsAnimation)
	{
		if (IsClear)
		{
			m_goDefault.SetActive(false);
			m_goClear.SetActive(true);
			// With animation only the particle plays; without it the stay trigger is set and
			// stored for OnEnable.
			if (IsAnimation)
			{
				if (null != m_particle) m_particle.Play();
			}
			else if (null != m_animatorClear)
			{
				m_strTrigger = "MapObj Stay";
				m_animatorClear.SetTrigger(m_strTrigger);
			}
		}
		else
		{
			m_goDefault.SetActive(true);
			m_goClear.SetActive(false);
		}
	}
}
