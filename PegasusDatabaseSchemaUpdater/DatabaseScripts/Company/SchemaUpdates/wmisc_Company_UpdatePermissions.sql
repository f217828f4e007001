-- Permissions of table [wmisc]: the roles get no grants beyond their membership.
SELECT ''
