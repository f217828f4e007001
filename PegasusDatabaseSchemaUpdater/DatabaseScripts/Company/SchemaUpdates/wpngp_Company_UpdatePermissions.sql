-- Permissions of table [wpngp]: the roles get no grants beyond their membership.
SELECT ''
