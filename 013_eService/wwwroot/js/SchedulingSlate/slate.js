// The scheduling slate's scripts: the page's technician list and allocation (slate), the technician
// filter panel and its sort ribbon (tech_filter), and the objects the slate's dialogs call: the
// timesheet scheduler (tech_dp), the dialogs of the segment panel (seg_pan), the customise-grid
// lists (custGrid) and the manual allocation (ManAlloc).

// Globals the dialogs read: the site's virtual path and the short date format of the settings.
var vdPath = $('#hdVdPath').val();
var shortDateFormat = $('#hdnShortDateFormat').val();
// Filled by the timesheet dialog before it draws its scheduler.
var dpResourceList = [];
var dpEventTimesheet = [];

// A list of codes as the filter keeps it: quoted and comma-separated ('A','B').
function slateQuotedList(codes) {
    return codes.length ? "'" + codes.map(function (c) { return String(c).replace(/'/g, "''"); }).join("','") + "'" : '';
}

var slate = {
    // The technicians the applied filter selects, in its sort.
    LoadTechnicians: function () {
        return $.post(vdPath + '/SchedulingSlate/GetTechnicians').done(function (technicians) {
            var rows = $.map(technicians, function (t) {
                return $('<tr>').attr('data-code', t.id).data('technician', t).append(
                    $('<td>').append($('<input type="radio" name="rdoAllocTech">').val(t.id)),
                    $('<td>').text(t.id),
                    $('<td>').text(t.name),
                    $('<td>').text((t.empSCDesc || '') + ' (' + t.empSC + ')'),
                    $('<td>').text(t.shift ? t.shift + ' (' + t.shiftSTime + ' - ' + t.shiftETime + ')' : ''),
                    $('<td>').append($('<button type="button" class="btn btn-link btn-sm p-0 btnTimesheet">').text($('#btnOpenTimesheet').text())
                        .on('click', function () { seg_pan.LoadTimesheet(t.id); })));
            });
            $('#tblTechnicians tbody').empty().append(rows);
        });
    },

    // The allocation of the form: its segments (numbers of the order, comma-separated, each with
    // the executing service centre at the same place of that list) to the technician chosen in
    // the list; null while one of them is missing.
    AllocationRequest: function () {
        var technician = $('#tblTechnicians input[name="rdoAllocTech"]:checked').closest('tr').data('technician');
        var soNo = $.trim($('#txtAllocSONo').val());
        var segments = $.map($('#txtAllocSOSNo').val().split(','), function (n) { return parseInt(n, 10) || null; });
        if (!technician || !soNo || !segments.length) {
            return null;
        }
        var exeSCs = $('#txtAllocExeSC').val().split(',');
        var day = $('#txtAllocDate').val() || moment().format('YYYY-MM-DD');
        var start = day + 'T' + (technician.shiftSTime || '08:00') + ':00';
        var end = day + 'T' + (technician.shiftETime || '17:00') + ':00';
        var hours = parseFloat($('#txtAllocHours').val()) || 1;
        return {
            EmpCode: technician.id, ServCntr: technician.empSC, ServCntrDesc: technician.empSCDesc, Shift: technician.shift,
            ShiftSDTime: start, ShiftEDTime: end, WeeklyOff: technician.weeklyOff, FromDate: start, DefaultAllocationDuration: hours,
            AllocationByShift: true, TechPanelView: 'day', EmpTimezone: 'UTC', AllocationOnHoliday: 'false', AllocationOnEmpLeave: 'false',
            AllocationOnWeekOff: 'false', AllowPastTimeAlloc: 'true', AllowPastDayAlloc: 'true', CallFrom: '',
            InsertSOSReqLst: $.map(segments, function (sosNo, i) {
                var exeSC = $.trim(exeSCs[i] || '');
                return {
                    SONo: soNo, SOSNo: sosNo, EmpCode: technician.id, ServCntr: technician.empSC, ServCntrDesc: technician.empSCDesc,
                    SDate: start, EDate: moment(start).add(hours, 'hours').format('YYYY-MM-DDTHH:mm:ss'), AssigDuration: hours, EstHours: hours,
                    LineNo: 0, Shift: technician.shift, EmpTimezone: 'UTC', ExeServCntr: exeSC, ExeServCntrDesc: ''
                };
            })
        };
    },

    // Allocates the form's segments and shows the executing service centre information of the
    // allocation.
    Allocate: function () {
        var request = slate.AllocationRequest();
        if (!request) {
            return $.Deferred().reject().promise();
        }
        app_comm.showLoader();
        return $.post(vdPath + '/SchedulingSlate/InsertSOSAssignment', { insertSOSReqList: JSON.stringify(request) })
            .then(function () {
                slate.LoadTechnicians();
                return slate.ShowExecutingSC(request);
            })
            .fail(function (xhr) { app_comm.LogError(xhr.responseText); })
            .always(app_comm.hideLoader);
    },

    // The executing service centre information of the allocation request.
    ShowExecutingSC: function (request) {
        return $.post(vdPath + '/SchedulingSlate/GetExecutingSCInfo', { insertSOSReqList: JSON.stringify(request) }).done(function (html) {
            $('#exeSCInfo').html(html).show();
        });
    }
};

var tech_filter = {
    // The codes checked in a list of the panel.
    Checked: function (listId) {
        return $('#' + listId + ' input[type="checkbox"]:checked').map(function () { return this.value; }).get();
    },

    // Keeps the panel's choice as the filter of the session, shows it in the ribbon and lists the
    // technicians it selects.
    Apply: function () {
        var filter = {
            TechSkills: slateQuotedList(tech_filter.Checked('lstTechSkills')),
            Shifts: slateQuotedList(tech_filter.Checked('lstTechShifts')),
            Technician: slateQuotedList(tech_filter.Checked('lstFilterTechnicians')),
            Foreman: slateQuotedList(tech_filter.Checked('lstFilterForeman')),
            TechSortData: $('#ddlTechSortBy').val() + ' ' + $('#ddlTechSortOrder').val()
        };
        app_comm.showLoader();
        return $.post(vdPath + '/SchedulingSlate/ApplyTechFilter', filter)
            .done(function (ribbon) {
                $('#techFilterRibbonWrap').html(ribbon);
                slate.LoadTechnicians();
            })
            .always(app_comm.hideLoader);
    },

    // Unchecks every list of the panel and applies that.
    Clear: function () {
        $('#technicianFilter input[type="checkbox"]').prop('checked', false);
        $('#txtSearchFilterTech').val('');
        $('#lstFilterTechnicians li').show();
        return tech_filter.Apply();
    },

    // Shows the entries of the list whose text holds the search box's text.
    Search: function (input, listId) {
        var text = $(input).val().toLowerCase();
        $('#' + listId + ' li').each(function () {
            $(this).toggle($(this).text().toLowerCase().indexOf(text) > -1);
        });
    },

    // The ribbon's sort button: the other order of the same column.
    ToggleSortOrder: function () {
        var order = $('#ddlTechSortOrder');
        order.val(order.val() === 'DESC' ? 'ASC' : 'DESC');
        return tech_filter.Apply();
    }
};

// DayPilot Lite, the scheduler package here, lacks two settings of the Pro scheduler that the
// timesheet sets: the automatic cell width (cellWidthSpec 'Auto' with cellWidthMin) and the row
// header columns. A scheduler gets them as Lite's fixed cell width (the free width of its place
// shared by the days, at least cellWidthMin) and row header width (that of the columns).
if (window.DayPilot && DayPilot.Scheduler) {
    (function (LiteScheduler) {
        DayPilot.Scheduler = function (id, options) {
            var scheduler = new LiteScheduler(id, options);
            var init = scheduler.init;
            scheduler.init = function () {
                if (scheduler.rowHeaderColumns && scheduler.rowHeaderColumns.length) {
                    scheduler.rowHeaderWidth = scheduler.rowHeaderColumns.reduce(function (w, c) { return w + (c.width || 0); }, 0);
                }
                if (scheduler.cellWidthSpec === 'Auto' && scheduler.days) {
                    var free = $('#' + id).width() - (scheduler.rowHeaderWidth || 80) - 20;
                    scheduler.cellWidth = Math.max(scheduler.cellWidthMin || 40, Math.floor(free / scheduler.days));
                }
                return init.apply(scheduler, arguments);
            };
            return scheduler;
        };
        DayPilot.Scheduler.prototype = LiteScheduler.prototype;
    })(DayPilot.Scheduler);
}

var tech_dp = {
    locale: { dayNamesShort: moment.weekdaysShort() },

    // The ISO week number of a DayPilot date.
    weekCount: function (date) {
        return date.weekNumberISO();
    },

    // A technician's row of the timesheet, with his total clocked hours.
    AddDayPilotResources: function (code, name, shift, image, totalHours, serviceCenter) {
        dpResourceList.push({
            id: code,
            name: name + ' (' + code + ') - ' + glob_TotalHours + ': ' + totalHours,
            shift: shift, image: image, totalHours: totalHours, serviceCenter: serviceCenter
        });
    },

    // A day's clocked time of a technician (start and end are the day); the box spans the day.
    AddTimeSheetEvent: function (code, start, end, text, bubble, toolTip) {
        dpEventTimesheet.push({
            id: code + '_' + start.toString('yyyy-MM-dd'),
            resource: code,
            start: start,
            end: end.getTime() > start.getTime() ? end : start.addDays(1),
            text: text,
            bubbleHtml: bubble,
            toolTip: toolTip
        });
    }
};

var seg_pan = {
    // The timesheet dialog of a technician, or of the one the dialog's search box names ('') for
    // the period the dialog shows.
    LoadTimesheet: function (technician) {
        var period = ($('#txtTimesheetDateRange').val() || '').split(' - ');
        var request = { technician: technician || $('#searchTimeSheet').val() || '' };
        if (!technician && period.length === 2) {
            request.fromDate = period[0];
            request.toDate = period[1];
        }
        var modal = $('#timesheetModal');
        // The dialog's scheduler measures its place when it is drawn: the reply goes in once the
        // dialog is open.
        var shown = $.Deferred();
        if (modal.hasClass('show')) {
            shown.resolve();
        } else {
            modal.one('shown.bs.modal', shown.resolve).modal('show');
        }
        $('#TimesheetLoad').show();
        return $.when($.post(vdPath + '/SchedulingSlate/LoadTimesheet', request), shown).done(function (reply) {
            modal.html(reply[0]);
        });
    },

    CloseTechnicianTimesheet: function () {
        $('#timesheetModal').one('hidden.bs.modal', function () { $(this).empty(); }).modal('hide');
    },

    // The customise-grid dialog; 'true' shows the default arrangement, kept by Apply.
    LoadCustomizeGrid: function (resetToDefault) {
        return $.post(vdPath + '/SchedulingSlate/LoadCustomizeGrid', { resetToDefault: resetToDefault }).done(function (html) {
            var modal = $('#customizeGridModal').html(html);
            $('#hdnResetDefaultFlag').val(resetToDefault === 'true' ? 'true' : '');
            if (!modal.hasClass('show')) {
                modal.modal('show');
            }
        });
    },

    CloseCustomizeGrid: function () {
        $('#customizeGridModal').one('hidden.bs.modal', function () { $(this).empty(); }).modal('hide');
    },

    // Keeps the lists of the dialog (the ids of each in the order shown), or the default
    // arrangement after a reset, and closes it.
    ApplyCustmizeGridData: function () {
        var ids = function (listId) {
            return $('#' + listId).children('li, div').map(function () { return this.id; }).get().join(',');
        };
        var lists = {
            resetToDefault: $('#hdnResetDefaultFlag').val(),
            lstSegmentHidden: ids('lstSegmentHidden'), lstSegmentShow: ids('lstSegmentShow'),
            lstOrderHeadHidden: ids('lstOrderHeadHidden'), lstOrderHeadShow: ids('lstOrderHeadShow'),
            lstOrderSegHidden: ids('lstOrderSegHidden'), lstOrderSegShow: ids('lstOrderSegShow')
        };
        return $.post(vdPath + '/SchedulingSlate/SaveCustomizeGrid', lists).done(seg_pan.CloseCustomizeGrid);
    }
};

var custGrid = {
    IsIntDone: false,

    // A click selects an entry of a list; the add and remove buttons move the selected entries
    // of their lists to the shown or hidden list. Any move leaves the default arrangement.
    ElementTriggers: function () {
        $(document).on('click', '.customizeGridWrap .listContainer .list li', function () {
            $(this).toggleClass('selected');
            custGrid.UpdateButtons($(this).closest('.listContainer'));
        });
        $(document).on('click', '.customizeGridWrap .btnAdd:not(.disable)', function () {
            custGrid.Move($(this).closest('.listContainer'), '.list1', '.list2');
        });
        $(document).on('click', '.customizeGridWrap .btnRemove:not(.disable)', function () {
            custGrid.Move($(this).closest('.listContainer'), '.list2', '.list1');
        });
        custGrid.IsIntDone = true;
    },

    Move: function (container, from, to) {
        container.find(from + ' li.selected').removeClass('selected').appendTo(container.find(to + ' ul'));
        $('#hdnResetDefaultFlag').val('');
        custGrid.UpdateButtons(container);
    },

    UpdateButtons: function (container) {
        container.find('.btnAdd').toggleClass('disable', container.find('.list1 li.selected').length === 0);
        container.find('.btnRemove').toggleClass('disable', container.find('.list2 li.selected').length === 0);
    },

    // The shown lists take their order by dragging; the fixed (mandatory) columns stay.
    Draggable: function () {
        $('#lstSegmentShow, #lstOrderHeadShow, #lstOrderSegShow').sortable({
            items: 'li', cancel: '.unsortable',
            update: function () { $('#hdnResetDefaultFlag').val(''); }
        });
    },

    // The work-order tab's header ('hdr') or segment ('seg') lists.
    SwitchHeaders: function (type) {
        var header = type === 'hdr';
        $('.woOrderTabs .showHeaderList').toggleClass('active', header);
        $('.woOrderTabs .showSegmentList').toggleClass('active', !header);
        $('#workOrder .headerList').toggleClass('activeTab', header);
        $('#workOrder .segmentList').toggleClass('activeTab', !header);
    }
};

var ManAlloc = {
    // After the manual allocation's information: back to the slate.
    RedirectTo: function () {
        window.location.href = vdPath + '/SchedulingSlate/Index';
    }
};

$(function () {
    slate.LoadTechnicians();
});
