// The error log page: the grid (ErrorLogPartial) loaded again for a search or a page size, the
// details of an error, and the search in the rows of the page shown.
var vdPath = $('#hdVdPath').val();

// Loads the first page of the grid for the message searched for ('search') or for the page size
// chosen ('view'), or the page pageNo.
function LoadErrorLogData(mode, pageNo) {
    try {
        app_comm.showLoader();
        $.ajax({
            url: vdPath + '/Admin/ErrorLog/ErrorLogPartial',
            type: 'POST',
            data: { message: $('#txtMessage').val(), pageSize: $('#NLogEntries').val() || '', pageNo: pageNo || 1 },
            success: function (html) {
                $('#ErrorLogGrid').html(html);
                app_comm.hideLoader();
            },
            error: function (xhr) {
                app_comm.hideLoader();
                if (xhr.status === 401) {
                    window.location.href = vdPath + xhr.responseText;
                }
            }
        });
    }
    catch (er) {
        app_comm.hideLoader();
        app_comm.LogError(er);
    }
}

// Shows the details of the error of the row (its hidden cells) in the dialog.
function ShowDetails(logId) {
    var $details = $('#ErrorDetails').empty();
    $('#ErrorLogTable tr[id="' + logId + '"] td[name^="tr_"]').each(function () {
        $details.append($('<dt></dt>').text($(this).attr('name').substring(3)));
        $details.append($('<dd></dd>').text($(this).text()));
    });
    $('#ErrorDetailsModal').modal('show');
}

// Shows the rows of the page whose trace data (request, method input, other information) holds
// the text of the trace data search, and whose exception (message, exception message, stack
// trace) holds the text of the exception search.
function FilterErrorLogRows() {
    var traceText = ($('#TraceDataSearch').val() || '').toLowerCase();
    var exceptionText = ($('#ExceptionSearch').val() || '').toLowerCase();
    $('#ErrorLogTable tbody tr').each(function () {
        var $row = $(this);
        var trace = $row.find('td[name="tr_RequestData"], td[name="tr_MethodInputInformation"], td[name="tr_OtherInformation"]').text().toLowerCase();
        var exception = $row.find('td[name="tr_Message"], td[name="tr_ExceptionMessage"], td[name="tr_StackTrace"]').text().toLowerCase();
        $row.toggle(trace.indexOf(traceText) > -1 && exception.indexOf(exceptionText) > -1);
    });
}

// The search boxes of the grid; the column name they are given is not needed here.
function SearchTraceData(columnName) {
    FilterErrorLogRows();
}

function SearchException(columnName) {
    FilterErrorLogRows();
}
