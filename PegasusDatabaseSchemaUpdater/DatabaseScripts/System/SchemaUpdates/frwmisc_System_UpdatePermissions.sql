-- Permissions of table [frwmisc]: the roles get no grants beyond their membership.
SELECT ''
