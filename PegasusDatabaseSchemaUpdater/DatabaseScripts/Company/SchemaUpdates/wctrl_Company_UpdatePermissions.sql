-- Permissions of table [wctrl]: the roles get no grants beyond their membership.
SELECT ''
