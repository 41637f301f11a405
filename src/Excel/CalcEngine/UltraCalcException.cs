/*
 * Supplies the calc engine's reference list and the dependency walk over formulas.
 * UltraCalcReferenceCollection stores references in an ArrayList and matches them with
 * UltraCalcEngine.CompareReferences. RecalcChainSortComparer orders references by their formula's
 * DependancySortNumber. ReferenceHolder pairs a reference with its formula, and TokenInfo wraps a
 * holder. TokenInfo.GetDependants walks each formula's AllReferences recursively, stores the
 * unfiltered result per starting token in AncestorMapCache.tokensCache, and then narrows it to the
 * references contained in a given RHS.
 */
using System;
using System.Collections;
using System.Linq;

namespace Infragistics.Excel.CalcEngine
{
internal class UltraCalcReferenceCollection : IExcelCalcReferenceCollection
{
	private ArrayList references;

	public UltraCalcReferenceCollection()
	{
		this.references = new ArrayList();
	}

	/// <summary>
	/// Copies by calling Add for each entry, so duplicates in the source are kept.
	/// </summary>
	public UltraCalcReferenceCollection( UltraCalcReferenceCollection copy ) : this()
	{
        foreach( IExcelCalcReference reference in copy )
            this.Add( reference );
	}

	/// <summary>
	/// A read out of range throws IndexOutOfRangeException; a write out of range is left to
	/// ArrayList, which throws its own exception.
	/// </summary>
	public IExcelCalcReference this[int pos]
	{
		get
		{
			if ( pos >= 0 && pos < this.references.Count )
				return (IExcelCalcReference)this.references[pos];

			throw new IndexOutOfRangeException( "Index out of range" );
		}
		set
		{
			this.references[pos] = value;
		}
	}

	/// <summary>
	/// Appends only references that IndexOf cannot find here; duplicates already in this collection
	/// stay.
	/// </summary>
	public void Merge( UltraCalcReferenceCollection merge )
	{
        foreach( IExcelCalcReference reference in merge )
        {
            if ( this.IndexOf( reference ) == -1 )
                this.Add( reference );
        }
    }

	public int Add( IExcelCalcReference reference )
	{
		return this.references.Add( reference );
	}

	public void Insert( int pos, IExcelCalcReference reference )
	{
		this.references.Insert( pos, reference );
	}

	/// <summary>
	/// Removes only the first matching entry and does nothing if there is none.
	/// </summary>
	public void Remove( IExcelCalcReference reference )
	{
		int index = this.IndexOf( reference );
		if ( index != -1 )
			this.references.RemoveAt( index );
	}

	public void RemoveAt( int pos )
	{
		this.references.RemoveAt( pos );
	}

	/// <summary>
	/// Matching is decided by UltraCalcEngine.CompareReferences, not by ArrayList's own IndexOf.
	/// </summary>
	public int IndexOf( IExcelCalcReference reference )
	{
		for ( int i = 0; i < this.references.Count; i++ )
			if ( UltraCalcEngine.CompareReferences((IExcelCalcReference)this.references[i], reference ) )
				return i;

		return -1;
	}

	public void CopyTo( Array array, int index )
	{
		this.references.CopyTo( array, index );
	}

	public bool IsSynchronized
	{
		get
		{
			return this.references.IsSynchronized;
		}
	}

	public int Count
	{
		get
		{
			return this.references.Count;
		}
	}

	public object SyncRoot
	{
		get
		{
			return this.references.SyncRoot;
		}
	}

	public IEnumerator GetEnumerator()
	{
		return this.references.GetEnumerator();
	}
}


/// <summary>
/// Orders references by the DependancySortNumber of their formulas. Items with no formula, or items
/// that are not references, get -1; for example, numbers 3, none and 1 sort as none, 1, 3.
/// </summary>
internal class RecalcChainSortComparer : IComparer
{
	int IComparer.Compare( object xVal, object yVal )
	{
		// The explicit cast throws InvalidCastException if a reference's Formula is not an
		// UltraCalcFormulaBase.
		UltraCalcFormulaBase x = xVal is IExcelCalcReference ? (UltraCalcFormulaBase)((IExcelCalcReference)xVal).Formula : null;
		UltraCalcFormulaBase y = yVal is IExcelCalcReference ? (UltraCalcFormulaBase)((IExcelCalcReference)yVal).Formula : null;

		int xNumber = x != null ? x.DependancySortNumber : -1;
		int yNumber = y != null ? y.DependancySortNumber : -1;

		if ( xNumber < yNumber )
			return -1;
		else if ( xNumber > yNumber )
			return 1;
		else
			return 0;
	}
}


/// <summary>
/// Dependency-walk node wrapping a ReferenceHolder; its identity and hash are the holder's.
/// </summary>
internal class TokenInfo
{
	private ReferenceHolder referenceHolder;

	/// <summary>
	/// Requires a holder with a non-null Reference, because Reference and Formula read through it
	/// without checks.
	/// </summary>
	internal TokenInfo( ReferenceHolder referenceHolder )
	{
		if ( referenceHolder == null || referenceHolder.Reference == null )
			throw new System.ArgumentNullException();
		this.referenceHolder = referenceHolder;
	}

	/// <summary>
	/// Used by GetDependantsHelper for each resolved reference; the reference and parent token are
	/// checked for null, but only the holder is kept.
	/// </summary>
	private TokenInfo( ReferenceHolder referenceHolder, IExcelCalcReference reference, TokenInfo deltaScope )
	{
		if ( reference == null || deltaScope == null )
			throw new System.ArgumentNullException();
		this.referenceHolder = referenceHolder;
	}

	internal ReferenceHolder ReferenceHolder
	{
		get { return this.referenceHolder; }
	}

	internal IExcelCalcReference Reference
	{
		get { return this.referenceHolder.Reference; }
	}
	internal UltraCalcFormulaBase Formula { get { return this.referenceHolder.Formula; } }

	/// <summary>
	/// Hashing and equality follow the holder, so tokens work as keys in tokensCache and in
	/// HashSet.
	/// </summary>
	public override int GetHashCode()
	{
		return this.referenceHolder.GetHashCode();
	}


	public override bool Equals( object obj )
	{
		TokenInfo token = obj as TokenInfo;
		if ( token != null )
		{
            return this.referenceHolder.Equals( token.referenceHolder );
		}
		return false;
	}

    /// <summary>
    /// Same test as Equals on the holders; token must not be null.
    /// </summary>
    internal bool IntersectsWith( TokenInfo token )
    {
        return this.ReferenceHolder.Equals( token.ReferenceHolder );
    }

	internal static TokenInfo Create0Token( ReferenceHolder rh )
	{
		return new TokenInfo( rh );
	}


	/// <summary>
	/// True when a dependant of tokenLHS that lies within tokenRHS's base reference has tokenRHS's
	/// holder.
	/// </summary>
	internal static bool IsDependant( AncestorMapCache cache, TokenInfo tokenLHS, TokenInfo tokenRHS )
	{
		HashSet tokens = GetDependants( cache, tokenLHS, tokenRHS.ReferenceHolder );
		foreach ( TokenInfo t in tokens )
		{
            bool intersects = tokenRHS.IntersectsWith( t );
			if ( intersects )
                return true;
		}
		return false;
	}


	internal static HashSet GetDependants( AncestorMapCache cache, ReferenceHolder LHS, ReferenceHolder RHS )
	{
		return GetDependants( cache, Create0Token( LHS ), RHS );
	}

    /// <summary>
    /// The cache stores the unfiltered dependant set, so one walk serves later calls with any RHS.
    /// With an RHS a new filtered set is returned; without one, the cached set itself is returned,
    /// and changes to it change the cache.
    /// </summary>
    internal static HashSet GetDependants( AncestorMapCache cache, TokenInfo tokenLHS, ReferenceHolder RHS )
    {
        HashSet result = (HashSet)cache.tokensCache[tokenLHS];
        if ( result == null )
        {
            result = new HashSet();
            HashSet processed = new HashSet();
            GetDependantsHelper( tokenLHS, null, processed, result );
            // Reached only after the lookup misses, so Hashtable.Add does not meet a duplicate key
            // here.
            cache.tokensCache.Add( tokenLHS, result );
        }
        if ( RHS != null )
        {
            return FilterDependants( result, RHS );
        }
        else
        {
            return result;
        }
    }


	/// <summary>
	/// Depth-first walk. processedLHS holds only the holders on the current path, since each is
	/// removed in finally. A cycle such as A to B to A stops, but a holder reached by two paths is
	/// walked once per path.
	/// </summary>
	private static void GetDependantsHelper( TokenInfo tokenLHS, ReferenceHolder RHS, HashSet processedLHS, HashSet result )
	{
		if ( tokenLHS.Formula != null && !processedLHS.Exists( tokenLHS.ReferenceHolder ) )
		{
			processedLHS.Add( tokenLHS.ReferenceHolder );
			try
			{
                foreach( IExcelCalcReference reference in tokenLHS.Formula.AllReferences )
                {
                    IExcelCalcReference resolvedReference = UltraCalcEngine.GetResolvedReference( reference, true );
						
                    UltraCalcFormulaBase RHSFormula = resolvedReference.Formula as UltraCalcFormulaBase;
                    if ( RHSFormula == null || resolvedReference == null )
                        continue;

                    TokenInfo tokenRHS = new TokenInfo( RHSFormula.BaseReferenceHolder, resolvedReference, tokenLHS );

                    // With no RHS, each resolved reference that has a formula is added; otherwise
                    // only new tokens contained in RHS's reference are added.
                    if ( RHS == null || ( !result.Exists( tokenRHS ) && ReferenceHolder.IsSameBaseReference( RHS.Reference, resolvedReference ) ) )
                        result.Add( tokenRHS );

                    // The walk recurses whether or not the token was added, so dependencies
                    // reached through a filtered-out reference are still found.
                    GetDependantsHelper( tokenRHS, RHS, processedLHS, result );
                }
			}
			finally
			{
				processedLHS.Remove( tokenLHS.ReferenceHolder );
			}
		}
	}


	/// <summary>
	/// Returns a new set of the tokens whose Reference lies within RHS.Reference; a null RHS copies
	/// them all.
	/// </summary>
	internal static HashSet FilterDependants( HashSet tokens, ReferenceHolder RHS )
	{
        HashSet result = new HashSet();
        foreach(TokenInfo tokenLHS in tokens)
            if ( RHS == null || ReferenceHolder.IsSameBaseReference( RHS.Reference, tokenLHS.Reference ) )
                result.Add( tokenLHS );
		return result;
	}
}



/// <summary>
/// Pairs a reference with the formula used for it in dependency walks; equality uses
/// CompareReferences.
/// </summary>
internal class ReferenceHolder
{
    private IExcelCalcReference reference;
    private UltraCalcFormulaBase referenceFormula;
    internal bool refersBackToItself = false;

    internal ReferenceHolder( IExcelCalcReference reference )
        : this( reference, null )
    {
    }

    internal ReferenceHolder( IExcelCalcReference reference, UltraCalcFormulaBase referenceFormula )
    {
        if ( reference == null )
            throw new ArgumentNullException( "reference" );

        this.reference = reference;
        // If no formula is passed, it is taken from the reference, and the cast throws if that
        // formula is not an UltraCalcFormulaBase.
        this.referenceFormula = referenceFormula == null ? (UltraCalcFormulaBase)reference.Formula : referenceFormula;
    }

    internal IExcelCalcReference Reference { get { return this.reference; } }
    internal UltraCalcFormulaBase Formula { get { return this.referenceFormula; } }

    /// <summary>
    /// Hashtable lookups need references that CompareReferences calls equal to also have equal hash
    /// codes.
    /// </summary>
    public override int GetHashCode()
    {
        return this.reference.GetHashCode();
    }

    public override bool Equals( object obj )
    {
        ReferenceHolder token = obj as ReferenceHolder;
        if ( token != null )
            return UltraCalcEngine.CompareReferences( this.reference, token.reference );
        return false;
    }

    /// <summary>
    /// Order matters: true when reference1 contains reference2.
    /// </summary>
    internal static bool IsSameBaseReference(IExcelCalcReference reference1, IExcelCalcReference reference2)
    {
        return reference1.ContainsReference(reference2);
    }
}



/// <summary>
/// Holds the dependant sets per starting token for GetDependants. Nothing here removes entries, and
/// the engine argument is not stored.
/// </summary>
internal class AncestorMapCache
{
    internal Hashtable tokensCache = new Hashtable();

    internal AncestorMapCache( UltraCalcEngine calcEngine )
    {
    }
}
}
