/*
 * Declares the judge's stage state: collected sequences, base-hold sequences, jewels to bang, an
 * acceptance predicate and its owning stage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class Stage {
	public partial class Judge {
		List<Sequence> _setOfSequences = new List<Sequence>();
		
		List<BaseHoldSequence> _setOfBaseHoldSequences = new List<BaseHoldSequence>();
		
		HashSet<Jewel> _bangs = new HashSet<Jewel>();
		
		Func<Jewel, bool> acceptable;
		
		readonly Stage stage;
	}
}
