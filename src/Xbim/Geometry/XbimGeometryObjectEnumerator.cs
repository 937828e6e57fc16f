/*
 * Enumerates exactly one geometry object, the shape passed to the constructor. The whole state is
 * one atStart flag, set by the constructor and Reset and cleared by the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Xbim.Common.Geometry;

namespace Xbim.Geometry
{
	internal class XbimGeometryObjectEnumerator : IEnumerator<IXbimGeometryObject>, IEnumerator, IDisposable
	{
		public XbimGeometryObjectEnumerator(IXbimGeometryObject occShape)
		{
			this.shape = occShape;
			this.atStart = true;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManagedResources();
			}
			else
			{
				this.ReleaseUnmanagedResources();
			}
		}

		/// <summary>
		/// Returns the old atStart value and then clears it, so the first call gives true and every
		/// later call gives false until Reset.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool MoveNext()
		{
			bool result = this.atStart;
			this.atStart = false;
			return result;
		}

		public virtual void Reset()
		{
			this.atStart = true;
		}

		object IEnumerator.Current
		{
			get
			{
				return this.shape;
			}
		}

		/// <summary>
		/// Returns the shape whatever the position, even before MoveNext or after the end.
		/// </summary>
		public virtual IXbimGeometryObject Current
		{
			get
			{
				return this.shape;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManagedResources()
		{
		}

		private void ReleaseUnmanagedResources()
		{
		}

		private readonly IXbimGeometryObject shape;

		private bool atStart;
	}
}
