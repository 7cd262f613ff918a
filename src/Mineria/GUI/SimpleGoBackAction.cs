/*
 * A back action for hosted dialogs that forwards GoBack to a supplied delegate, which builds the
 * dialog to return to. It also stores the Type it was created with.
 */
using System;
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class SimpleGoBackAction : IHostedDialogBackAction {
		public delegate IHostedDialog CreateHostedDialogHandler(IHostingDialog host, IHostedDialog fromDialog);

		public SimpleGoBackAction(CreateHostedDialogHandler handler, Type t) {
			_handler = handler;
			_dialogType = t;
			}

		public IHostedDialog GoBack(IHostingDialog host, IHostedDialog fromDialog) {
			return _handler (host, fromDialog);
			}

		public System.Type DialogType { get { return _dialogType; } }

		public void Dispose() {
			// After Dispose, GoBack throws NullReferenceException because the delegate is gone.
			this._handler = null;
			this._dialogType = null;
			}

		CreateHostedDialogHandler _handler;
		System.Type _dialogType;
		}
	}
