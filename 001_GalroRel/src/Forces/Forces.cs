// The namespace that Section_LippedSigma.cs imports; none of its types is used in this part.
namespace GalroRel.Forces { }
