-- Permissions of table [adpout]: the roles get no grants beyond their membership.
SELECT ''
