-- Permissions of table [wfund]: the roles get no grants beyond their membership.
SELECT ''
